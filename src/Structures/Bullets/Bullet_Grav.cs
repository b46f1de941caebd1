/*
 * Moves a bullet down each frame after the base update by a growing speed capped at GravityMax;
 * the speed starts at zero, so the first frame adds no drop.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using DALBEREN.Call.Core;

namespace DALBEREN.Call.Structures.Bullets
{
	class Bullet_Grav : Bullet
	{
		public float GravitySpeed { get; set; }
		public float GravityMax { get; set; }

		float currentGravSpeed;
		public Bullet_Grav(GraphicsHelper graphics)
		{
			Initialize(graphics);
		}

		public override void Update()
		{
			base.Update();
			Y += Math.Min(currentGravSpeed, GravityMax);
			currentGravSpeed += GravitySpeed;
		}
	}
}
