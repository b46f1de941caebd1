/*
 * Adds to BaseSprite a fixed (30, 20) drawing offset and two delegate slots through which
 * subclasses pass new bullets and entities to the code that supplied the delegates.
 */
namespace DALBEREN.Call.Core {
    #region using

    using Microsoft.Xna.Framework;
    	
    using DALBEREN;
    using DALBEREN.Call.Utilities;
    using DALBEREN.Call.Structures;
    using DALBEREN.Call.Structures.Bullets;

    #endregion

    public class GameSprite:BaseSprite {

		#region Variables

		#endregion

		#region Methods

		protected GameSprite() {
		}

		public GameSprite(GraphicsHelper graphics) {
			Initialize(graphics);
		}

		public override void Initialize(GraphicsHelper graphics) {
			base.Initialize(graphics);
			CoordOriginX = 30;
			CoordOriginY = 20;
		}

		#endregion
		#region Delegates
		public delegate void RegisterBulletMethod(Bullet b);
		public delegate void RegisterEntityMethod(GameEntity e); 
		#endregion
		/// <summary>
		/// Left unset here; Enemy.Initialize fills both, and invoking them while null throws
		/// NullReferenceException.
		/// </summary>
		protected RegisterBulletMethod RegisterBullet;
		protected RegisterEntityMethod RegisterEntity;
	}
}
