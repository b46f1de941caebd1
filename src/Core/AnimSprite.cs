/*
 * Plays frame animations cut from a sprite sheet laid out in a grid. SetAnimation stores the frame
 * size, count, columns, wait and start offset. Each Update advances a timer, steps to the next
 * frame when that frame's time is up, and recomputes SourceRectangle, which BaseSprite.Draw uses
 * to pick the frame out of the texture.
 */
namespace DALBEREN.Call.Core {
	#region using

	using Microsoft.Xna.Framework;
	
	using DALBEREN;

	using DALBEREN.Call.Core;
	using DALBEREN.Call.Utilities;
	using DALBEREN.Call.Structures;


	#endregion

	public class AnimSprite : GameSprite {

		/// <summary>
		/// Animation layout, replaced as a whole by SetAnimation; Initialize sets a single 1x1
		/// frame as the default.
		/// </summary>
		private int frameCount = 1;
		private int columnCount = 1;
		private int frameWidth = 1;
		private int frameHeight = 1;
        private int frameWait = 1;
		private int frameOffset = 0;

		private int frameIndex = 0;
		private int frameTimer = 0;

        private LoopTypes loopType = LoopTypes.Loop;

		public int Width { get { return frameWidth; } }
		public int Height { get { return frameHeight; } }

		#region Methods

		protected AnimSprite() {
		}

		public AnimSprite(GraphicsHelper graphics) {
			Initialize(graphics);
		}

		public AnimSprite(GraphicsHelper graphics, int frameWidth, int frameHeight, int frameCount, int columnCount, int frameWait, int frameOffset, LoopTypes loopType) {
			Initialize(graphics);
			this.SetAnimation(frameWidth, frameHeight, frameCount, columnCount, frameWait, frameOffset, loopType);
		}

		public AnimSprite(GraphicsHelper graphics, int frameWidth, int frameHeight) {
			Initialize(graphics);
			this.SetAnimation(frameWidth, frameHeight, 1, 1, 1, 0, LoopTypes.Loop);
		}

		public override void Initialize(GraphicsHelper graphics) {
			base.Initialize(graphics);

			this.SetAnimation(1, 1, 1, 1, 1, 0, LoopTypes.Loop);
		}

		public void SetAnimation(int frameWidth, int frameHeight, int frameCount, int columnCount, int frameWait, int frameOffset, LoopTypes loopType) {
			this.frameWidth = frameWidth;
			this.frameHeight = frameHeight;

			this.frameCount = frameCount;
			this.columnCount = columnCount;

			this.frameWait = frameWait;
			this.frameOffset = frameOffset;

			this.loopType = loopType;

			// Centers the drawing origin on the frame, so a 64x48 frame pivots on (32, 24) when
			// rotated or scaled.
			this.Ox = frameWidth / 2.0f;
			this.Oy = frameHeight / 2.0f;

			frameTimer = 0;
			frameIndex = 0;

			// A non-empty rectangle here keeps BaseSprite.UpdateTexture from widening it to the
			// whole texture when TextureName is assigned later.
			UpdateSourceRect();
		}

		#region Update & Draw

		public override void Update() {
			base.Update();

			frameTimer += 1;
			// Each frame lasts frameWait + 1 updates because the timer must exceed frameWait; with
			// frameWait 3 the frame changes every 4th update.
			if (frameTimer > frameWait) {
				frameTimer = 0;

				frameIndex += 1;
				// NoLoop steps back to frameCount - 1 and holds the last frame; DestroyAfter
				// disposes the sprite and returns before the rectangle is recomputed.
				if (frameIndex >= frameCount) {
					if (loopType == LoopTypes.Loop)
						frameIndex = 0;
					else if (loopType == LoopTypes.NoLoop)
						frameIndex -= 1;
					else if (loopType == LoopTypes.DestroyAfter) {
						Dispose();
						return;
					}
				}

				UpdateSourceRect();
			}
		}

		private void UpdateSourceRect() {
			int realIndex = frameIndex + frameOffset;

			// Example: offset 2, frameIndex 3 and 4 columns give realIndex 5, column 1, row 1. A
			// columnCount of 0 makes the modulo throw DivideByZeroException.
			int columnIndex = realIndex % this.columnCount;
			int rowIndex = (realIndex - columnIndex) / this.columnCount;

			Rectangle newRect = new Rectangle(columnIndex * this.frameWidth, rowIndex * this.frameHeight, this.frameWidth, this.frameHeight);
			this.SourceRectangle = newRect;
		}

		#endregion

		#endregion
	}
}
