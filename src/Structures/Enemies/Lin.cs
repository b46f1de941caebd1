/*
 * Defines a boss enemy whose Update dispatches each frame to one bullet-pattern routine chosen by
 * CurrentAttack. Dispatch happens only while an attack is selected and attackWait has run out.
 * PrepareNextAttack resets the shared counters, the flag and the tracked guide bullet, then moves
 * the enemy to a start point and stores the travel frames in attackWait, so every pattern starts
 * from zero after the move. Patterns spawn bullets through CreateBullet and CreateBullet_Ex, add
 * visual effects through RegisterEntity, and change counts or intervals by difficulty.
 */
using System;
using System.Collections.Generic;
using DALBEREN.Call.Core;
using DALBEREN.Call.Structures.Bullets;
using DALBEREN.Call.Structures.Entities;
using DALBEREN.Call.Utilities;

namespace DALBEREN.Call.Structures.Enemies
{
  public class Lin : Enemy
  {
    /// <summary>
    /// Frame and step counters that each pattern reads in its own way; both are zeroed whenever a
    /// new attack is prepared.
    /// </summary>
    private int timer1, timer2;
    /// <summary>
    /// Toggled by the patterns to alternate side, colour or angle offset between volleys.
    /// </summary>
    private bool attackFlag1;
    /// <summary>
    /// Invisible, harmless guide bullet used only by the Tian pattern; null means a new one must be
    /// created.
    /// </summary>
    private Bullet tianLongBullet;
    /// <summary>
    /// Cycles 0 to 3 to pick the next guide path in the Tian pattern.
    /// </summary>
    private int tianCounter;

    public Lin()
    {
    }
    public Lin(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
    {
      Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);
    }

    public override void Initialize(GraphicsHelper graphics, SoundHelper sound, Player player, List<GameData.EnemyAtks> attackList, GameSprite.RegisterBulletMethod registerBullet, GameSprite.RegisterEntityMethod registerEntity)
    {
      base.Initialize(graphics, sound, player, attackList, registerBullet, registerEntity);

      this.Name = "Lin Zhuang";
      this.SetBasicSprite();
    }

    /// <summary>
    /// Returns three layers for the spell background: a plain base image, then two copies of a
    /// second image scaled 1.5 and blended additively at opacity 200, rotating in opposite
    /// directions at 0.005 per step.
    /// </summary>
    public override List<BackgroundLayer> GetAttackBackgrounds()
    {
      BackgroundLayer layer;
      List<BackgroundLayer> list = new List<BackgroundLayer>();

      layer = new BackgroundLayer(graphics);
      layer.TextureName = "Background/rage_lin1.jpg";
      list.Add(layer);

      layer = new BackgroundLayer(graphics);
      layer.TextureName = "Background/rage_lin2.jpg";
      layer.X = 0;
      layer.Y = 440;
      layer.Ox = layer.SourceRectangle.Width / 2;
      layer.Oy = layer.SourceRectangle.Height / 2;
      layer.X_Scale = 1.5f;
      layer.Y_Scale = 1.5f;
      layer.SpeedAngle = 0.005f;
      layer.Opacity = 200;
      layer.SpriteBlendType = BlendTypes.Add;
      layer.MovetypeAngle = BGMoveTypes.Wrap;
      list.Add(layer);

      layer = new BackgroundLayer(graphics);
      layer.TextureName = "Background/rage_lin2.jpg";
      layer.X = 380;
      layer.Y = 0;
      layer.Ox = layer.SourceRectangle.Width / 2;
      layer.Oy = layer.SourceRectangle.Height / 2;
      layer.X_Scale = 1.5f;
      layer.Y_Scale = 1.5f;
      layer.SpeedAngle = -0.005f;
      layer.Opacity = 200;
      layer.SpriteBlendType = BlendTypes.Add;
      layer.MovetypeAngle = BGMoveTypes.Wrap;
      list.Add(layer);

      return list;
    }

    public override void SetBasicSprite()
    {
      base.SetBasicSprite();

      this.TextureName = "Entities/Lin.png";
      this.SetAnimation(60, 104, 1, 1, 1, 0, LoopTypes.NoLoop);
    }

    public override string GetSpellPortrait(out int ox)
    {
      ox = 95;
      return "Portraits/Lin.png";
    }

    public override void Update()
    {
      base.Update();

      // No attack is selected yet, so there is nothing to run.
      if (attackListIndex == -1)
        return;
      // Still travelling to the start point set in PrepareNextAttack, so the pattern waits.
      if (attackWait > 0)
        return;

      if (CurrentState == EnemyStates.DuringAttack)
      {
        switch (CurrentAttack)
        {
          case GameData.EnemyAtks.Lin1:
            Update_Lin1();
            return;
          case GameData.EnemyAtks.LinS1:
            Update_TaoYin();
            return;
          case GameData.EnemyAtks.Lin2:
            Update_Lin2();
            return;
          case GameData.EnemyAtks.LinS2:
            Update_Xihe();
            return;
          case GameData.EnemyAtks.LinS3:
            Update_Tian();
            return;
        }
      }
    }

    public override void PrepareNextAttack()
    {
      base.PrepareNextAttack();

      // Clearing the guide bullet here makes the Tian pattern create a fresh one on its first
      // frame.
      timer1 = 0;
      timer2 = 0;
      attackFlag1 = false;
      tianLongBullet = null;
      tianCounter = 0;

      switch (CurrentAttack)
      {
        case GameData.EnemyAtks.Lin1:
          // Every attack moves to x 190 over 30 frames; only LinS1 uses y 150 instead of 100.
          attackWait = MoveToInFrames(190, 100, 30);
          return;
        case GameData.EnemyAtks.LinS1:
          attackWait = MoveToInFrames(190, 150, 30);
          return;
        case GameData.EnemyAtks.Lin2:
          attackWait = MoveToInFrames(190, 100, 30);
          return;
        case GameData.EnemyAtks.LinS2:
          attackWait = MoveToInFrames(190, 100, 30);
          return;
        case GameData.EnemyAtks.LinS3:
          attackWait = MoveToInFrames(190, 100, 30);
          return;
      }
    }

    /// <summary>
    /// Fires one large volley every x frames, where x is 205, 155 or 115 frames by difficulty.
    /// </summary>
    private void Update_TaoYin()
    {
      timer1++;
      int x = 0;
      switch (GameData.Instance.DifficultySetting)
      {
        case GameData.Difficulty.Easy:
          x = 205;
          break;
        case GameData.Difficulty.Normal:
          x = 155;
          break;
        case GameData.Difficulty.Hard:
          x = 115;
          break;
      }

      // Because timer1 is incremented first, the volley fires on frame 1 and then every x frames,
      // for example frames 1, 156 and 311 on Normal.
      if (timer1 % x == 1)
      {
        sound.PlaySound("sfx-attack3.wav");
        RegisterEntity(new EntityColourFire(graphics, sound, X, Y, BulletColor.Yellow));

        // Fifty pellets scatter in random directions at speeds from 0.5 up to 1, rotating through
        // green, yellow and grey.
        for (int i = 0; i < 50; i++)
        {
          Bullet bullet = CreateBullet();

          bullet.BulletAngle = Tools.DegToRad(Tools.GetRandom() * 360);
          bullet.Speed = 0.5f + 0.5f * Tools.GetRandom();
          if (i % 3 == 0) bullet.SetType(BulletTypes.Pellet, BulletColor.Green);
          else if (i % 3 == 1) bullet.SetType(BulletTypes.Pellet, BulletColor.Yellow);
          else bullet.SetType(BulletTypes.Pellet, BulletColor.Grey);
        }

        float da2pDeg = Tools.GetAngle(X, Y, player.X, player.Y);
        for (int i = 0; i < 100; i++)
        {
          Bullet bullet = CreateBullet();
          float angleShift = 0;

          bullet.BulletAngle = da2pDeg;
          // The shift is a sum of ten random terms, each between -4.5 and 4.5 when GetRandom is
          // between 0 and 1. The shift therefore stays within ±45 degrees and clusters near zero,
          // aiming most of the 100 pellets close to the player.
          for (int j = 0; j < 10; j++)
            angleShift += Tools.GetRandom() * 9 - 4.5f;
          bullet.BulletAngle += Tools.DegToRad(angleShift);

          bullet.Speed = 0.5f;
          // Pellets close to the aim line get the most speed: with a shift of 0 they can reach 0.5
          // + 10 × 45 / 200 = 2.75, but a 45-degree shift stays at 0.5.
          for (int j = 0; j < 10; j++)
            bullet.Speed += Tools.GetRandom() * (45 - Math.Abs(angleShift)) / 200;

          if (i % 3 == 0) bullet.SetType(BulletTypes.Pellet, BulletColor.Green);
          else if (i % 3 == 1) bullet.SetType(BulletTypes.Pellet, BulletColor.Yellow);
          else bullet.SetType(BulletTypes.Pellet, BulletColor.Grey);
        }

        // Eleven huge bullets fan out from -120 to +120 degrees in 24-degree steps; the even ones
        // are green and move at 1.5, the odd ones are yellow and move at 1.
        for (int i = 0; i <= 10; i++)
        {
          Bullet bullet = CreateBullet();
          bullet.BulletAngle = Tools.DegToRad(-120 + i * 24);
          bullet.Speed = 1 + (i % 2 == 0 ? 0.5f : 0);
          if (i % 2 == 0) bullet.SetType(BulletTypes.Huge, BulletColor.Green);
          else bullet.SetType(BulletTypes.Huge, BulletColor.Yellow);
        }
      }
    }

    /// <summary>
    /// Every 4 frames timer2 advances one step through a 15-step cycle of 60 frames. The first five
    /// steps fire a ring, and step 15 resets the count and swaps side and colour.
    /// </summary>
    private void Update_Lin1()
    {
      timer1++;
      if (timer1 % 4 == 0)
      {
        timer2++;
        int x = 0;
        switch (GameData.Instance.DifficultySetting)
        {
          case GameData.Difficulty.Easy:
            x = 6;
            break;
          case GameData.Difficulty.Normal:
            x = 6;
            break;
          case GameData.Difficulty.Hard:
            x = 6;
            break;
        }

        if (timer2 == 15)
        {
          timer2 = 0;
          attackFlag1 = !attackFlag1;
        }
        else if (timer2 < x)
        {
          sound.PlaySound("sfx-attack3.wav");

          float step = 0;
          switch (GameData.Instance.DifficultySetting)
          {
            case GameData.Difficulty.Easy:
              step = 25.714f;
              break;
            case GameData.Difficulty.Normal:
              step = 360 / 16f;
              break;
            case GameData.Difficulty.Hard:
              step = 360 / 20f;
              break;
          }

          // A ring has 16 bullets on Normal and 20 on Hard, and uses a step of 25.714 degrees on
          // Easy.
          for (float angle = 0; angle < 360; angle += step)
          {
            Bullet_Ex.BulletPropSet p = new Bullet_Ex.BulletPropSet();
            Bullet_Ex bullet = CreateBullet_Ex();
            bullet.SetType(BulletTypes.Oval, attackFlag1 ? BulletColor.Cyan : BulletColor.Green);

            // The ring turns 3 degrees for each 4 frames, so successive rings spiral.
            float bulletAngle = Tools.DegToRad(angle + timer1 / 4f * 3);
            // Each bullet holds its angle for the first property set's time, 27 frames for the
            // ring at timer2 1 down to 15 at timer2 5, then switches to speed 1. Later rings in a
            // cycle therefore start moving sooner.
            p.timer = 15 + 3 * (5 - timer2);
            p.bulletAngle = bulletAngle;
            bullet.AddPropSet(p);

            p = new Bullet_Ex.BulletPropSet();
            p.speed = 1;
            bullet.AddPropSet(p);

            float offset;
            if (attackFlag1)
              offset = Tools.DegToRad(15 + timer2);
            else
              offset = Tools.DegToRad(-15 - timer2);
            // Spawn distance shrinks from 54 px at timer2 1 to 30 px at timer2 5. An angle of 0
            // points up because Y subtracts the cosine. The whole ring sits 50 px right of the
            // enemy when the flag is set and 50 px left otherwise.
            int distance = 60 - timer2 * 6;
            bullet.X = X + distance * (float)Math.Sin(bulletAngle + offset);
            bullet.Y = Y - distance * (float)Math.Cos(bulletAngle + offset);
            if (attackFlag1)
              bullet.X += 50;
            else
              bullet.X -= 50;

            RegisterEntity(new EntityColourFire(graphics, sound, bullet));
          }
        }
      }
    }
    /// <summary>
    /// Every 5 frames two groups of 3, 4 or 5 bullets are fired, one red group and one green group,
    /// which rotate in opposite directions by 1.49 degrees per frame.
    /// </summary>
    private void Update_Lin2()
    {
      float timer = 100;
      timer1++;
      if (timer1 % 5 == 0)
      {
        sound.PlaySound("sfx-attack3.wav");

        for (int ii = 0; ii < 2; ii++)
        {
          Bullet_Ex center = null;
          int ct = Tools.SwitchForDifficulty(3, 4, 5);
          for (int i = 0; i < ct; i++)
          {
            Bullet_Ex.BulletPropSet p = new Bullet_Ex.BulletPropSet();
            center = CreateBullet_Ex();

            // Each bullet also gets its index in degrees on top of the even 360/ct spacing.
            float angle = Tools.DegToRad(i);
            if (ii == 0)
            {
              // The red group is shifted 100 px left of where CreateBullet_Ex places it, and the
              // green group 100 px right.
              angle += Tools.DegToRad(1.49f * timer1);
              center.X -= 100;
            }
            else
            {
              angle -= Tools.DegToRad(1.49f * timer1);
              center.X += 100;
            }
            angle += Tools.DegToRad(i * 360f / ct);

            // At speed 8 for (int)(100 / 8) = 12 frames, each bullet travels about 96 px outward.
            float step = 8;
            p.speed = step;
            p.timer = (int)(timer / step);
            p.bulletColor = ii == 0 ? BulletColor.Red : BulletColor.Green;
            p.bulletType = BulletTypes.Oval;
            p.bulletAngle = angle;
            center.AddPropSet(p);

            // The bullet then stops for 30 frames.
            p = new Bullet_Ex.BulletPropSet();
            p.speed = 0;
            p.timer = 30;
            center.AddPropSet(p);

            // Finally it accelerates by 0.02 per frame up to 0.9 without turning.
            p = new Bullet_Ex.BulletPropSet();
            p.speedChange = 0.02f;
            p.speedLimit = 0.9f;
            p.angleChange = 0;
            center.AddPropSet(p);
          }
          // After the loop, center holds the group's last bullet, so the effect appears only at
          // that bullet's spawn point.
          RegisterEntity(new EntityColourFire(graphics, sound, center.X, center.Y, BulletColor.White));
        }
      }
    }
    /// <summary>
    /// Every 10 frames this fires 8 white curving bullets and 24 black bullets.
    /// </summary>
    private void Update_Lin2_old()
    {
      timer1++;
      if (timer1 % 10 == 0)
      {
        timer2++;

        if (timer1 % 10 == 0)
          attackFlag1 = !attackFlag1;

        sound.PlaySound("sfx-attack3.wav");
        this.RegisterEntity(new EntityEnemyFire(graphics, sound, X, Y, 1.5f));

        int num = 0;
        switch (GameData.Instance.DifficultySetting)
        {
          case GameData.Difficulty.Easy:
            num = 200;
            break;
          case GameData.Difficulty.Normal:
            num = 250;
            break;
          case GameData.Difficulty.Hard:
            num = 300;
            break;
        }

        // White bullets move at speed 8 for num / 8 frames while curving 3 degrees per frame; they
        // curve the opposite way when the flag is set, then continue straight at 0.4. On Normal
        // this is 250 / 8 = 31 frames.
        for (int angle = 0; angle < 360; angle += 45)
        {
          Bullet_Ex.BulletPropSet p;
          p = new Bullet_Ex.BulletPropSet();
          Bullet_Ex bullet = CreateBullet_Ex();

          float angle2 = Tools.DegToRad(angle) + ((timer1 / 10) * 5);
          float speed = 8;

          p.speed = speed;
          p.timer = num / (int)speed;
          p.bulletColor = BulletColor.White;
          p.bulletType = BulletTypes.Oval;
          p.bulletAngle = angle2;
          p.angleChange = Tools.DegToRad(3f);
          if (attackFlag1)
            p.angleChange *= -1;
          bullet.AddPropSet(p);

          p = new Bullet_Ex.BulletPropSet();
          p.speed = 0.4f;
          p.angleChange = 0;
          bullet.AddPropSet(p);
        }

        // Black bullets run for (int)(num × 0.85 / 8) frames, 26 on Normal, then turn a quarter
        // turn and slow to 0.4.
        for (int angle = 0; angle < 360; angle += 15)
        {
          Bullet_Ex.BulletPropSet p;
          p = new Bullet_Ex.BulletPropSet();
          Bullet_Ex bullet = CreateBullet_Ex();

          float angle2 = 0;
          if ((angle / 15) % 2 == 0)
            angle2 = Tools.DegToRad(angle) - 5 + ((timer1 / 10) * 5);
          else
            angle2 = Tools.DegToRad(angle) + 5 + ((timer1 / 10) * 5);
          float speed = 8;

          p.speed = speed;
          p.timer = (int)(num * 0.85 / speed);
          p.bulletColor = BulletColor.Black;
          p.bulletType = BulletTypes.Oval;
          p.bulletAngle = angle2;
          bullet.AddPropSet(p);

          p = new Bullet_Ex.BulletPropSet();
          p.speed = 0.4f;
          p.angleChange = 0;
          // The remainder keeps the sign of angle2, so any negative angle takes the first branch.
          if (angle2 % (2 * (float)Math.PI) < (float)Math.PI)
            p.bulletAngle = angle2 - (float)Math.PI / 2;
          else
            p.bulletAngle = angle2 + (float)Math.PI / 2;
          bullet.AddPropSet(p);
        }
      }
    }

    /// <summary>
    /// Fires a ring of 18 black bullets at an interval that shrinks as HpPerc falls, and at
    /// intervals drops a XiHe bullet on the player's position.
    /// </summary>
    private void Update_Xihe()
    {
      timer1++;
      // With HpPerc 1 the interval is 55 frames, and with 0.5 it is 42. Easy multiplies this by
      // 1.2 and Hard by 0.75, so 55 becomes 66 or 41.
      int tcts = 30 + (int)(25 * HpPerc);
      switch (GameData.Instance.DifficultySetting)
      {
        case GameData.Difficulty.Easy:
          tcts = (int)(tcts * 1.2);
          break;
        case GameData.Difficulty.Hard:
          tcts = (int)(tcts * 0.75);
          break;
      }
      if (timer1 > tcts)
      {
        sound.PlaySound("sfx-attack3.wav");
        RegisterEntity(new EntityEnemyFire(graphics, sound, X, Y));

        // The ring bullets start 25 px from the enemy, 20 degrees apart, and every other ring is
        // turned by 10 degrees.
        for (int i = 0; i < 360; i += 20)
        {
          Bullet bullet = CreateBullet();
          bullet.Speed = 1;
          bullet.BulletAngle = Tools.DegToRad(i + (attackFlag1 ? 10 : 0));
          bullet.SetType(BulletTypes.Round, BulletColor.Black);

          bullet.X = X + 25 * (float)Math.Sin(bullet.BulletAngle);
          bullet.Y = Y - 25 * (float)Math.Cos(bullet.BulletAngle);
        }

        attackFlag1 = !attackFlag1;
        timer1 = 0;
      }

      // timer2 starts at 0 after PrepareNextAttack, so the first call drops a XiHe bullet at once;
      // after that one drops every 180, 135 or 100 frames by difficulty.
      timer2--;
      if (timer2 <= 0)
      {
        switch (GameData.Instance.DifficultySetting)
        {
          case GameData.Difficulty.Easy:
            timer2 = 180;
            break;
          case GameData.Difficulty.Normal:
            timer2 = 135;
            break;
          case GameData.Difficulty.Hard:
            timer2 = 100;
            break;
          default:
            timer2 = 120;
            break;
        }

        // The bullet is placed at the player's position at this moment, and a marker effect is
        // shown there.
        Bullet Bullet_Lin_XiHe = new Bullet_Lin_XiHe(graphics);
        Bullet_Lin_XiHe.X = player.X;
        Bullet_Lin_XiHe.Y = player.Y;
        RegisterBullet(Bullet_Lin_XiHe);
        sound.PlaySound("sfx-attack4.wav");
        RegisterEntity(new EntityMarkerSymbol(graphics, sound, player.X, player.Y));
      }
    }

    /// <summary>
    /// An invisible guide bullet sweeps a curved path, and every 5 frames a cluster of slowly
    /// accelerating bullets is left along a line beside it.
    /// </summary>
    private void Update_Tian()
    {
      // A new guide is made on the first frame and each time the previous one has been disposed.
      if (tianLongBullet == null || tianLongBullet.Disposed)
      {
        tianLongBullet = CreateBullet();

        tianLongBullet.Speed = 0.8f;
        tianLongBullet.SpeedChange = 0.02f;
        tianLongBullet.SetType(BulletTypes.RoundBlend, BulletColor.Green);
        tianLongBullet.Unwipable = true;
        tianLongBullet.Visible = false;
        tianLongBullet.CanHit = false;
        // Cases 0 and 3 start at -90 degrees and turn +2.5 degrees per frame, and cases 1 and 2
        // start at 90 degrees and turn -2.5. The limits alternate between 280 and 250 degrees, so
        // four successive guides differ in path.
        switch (tianCounter)
        {
          case 0:
            tianLongBullet.BulletAngle = Tools.DegToRad(-90);
            tianLongBullet.AngleChange = Tools.DegToRad(2.5f);
            tianLongBullet.AngleRotLimit = Tools.DegToRad(280);
            break;
          case 1:
            tianLongBullet.BulletAngle = Tools.DegToRad(90);
            tianLongBullet.AngleChange = Tools.DegToRad(-2.5f);
            tianLongBullet.AngleRotLimit = Tools.DegToRad(250);
            break;
          case 2:
            tianLongBullet.BulletAngle = Tools.DegToRad(90);
            tianLongBullet.AngleChange = Tools.DegToRad(-2.5f);
            tianLongBullet.AngleRotLimit = Tools.DegToRad(280);
            break;
          case 3:
            tianLongBullet.BulletAngle = Tools.DegToRad(-90);
            tianLongBullet.AngleChange = Tools.DegToRad(2.5f);
            tianLongBullet.AngleRotLimit = Tools.DegToRad(250);
            break;
        }

        tianCounter = (tianCounter + 1) % 4;
      }

      timer1++;
      if (timer1 % 5 == 0)
      {
        sound.PlaySound("sfx-attack4.wav");

        float offset = Tools.GetSine(timer1, 0, 40, 120);

        float bx = tianLongBullet.X;
        float by = tianLongBullet.Y;
        // The sine offset is applied across the guide's heading, so spawn points weave from side
        // to side along its path.
        bx += offset * (float)Math.Sin(tianLongBullet.BulletAngle - (float)Math.PI / 2);
        by += -offset * (float)Math.Cos(tianLongBullet.BulletAngle - (float)Math.PI / 2);

        int ct = 0;
        switch (GameData.Instance.DifficultySetting)
        {
          case GameData.Difficulty.Easy:
            ct = 2;
            break;
          case GameData.Difficulty.Normal:
            ct = 4;
            break;
          case GameData.Difficulty.Hard:
            ct = 6;
            break;
        }
        // Each cluster has 2, 4 or 6 bullets by difficulty, alternating yellow and green.
        for (int i = 0; i < ct; i++)
        {
          Bullet bullet = CreateBullet();

          if (i % 2 == 0)
            bullet.SetType(BulletTypes.Round2, BulletColor.Yellow);
          else
            bullet.SetType(BulletTypes.Round2, BulletColor.Green);

          bullet.X = bx + 10 * Tools.GetRandom();
          bullet.Y = by + 10 * Tools.GetRandom();

          // Each bullet starts still in a random direction and speeds up by 0.01 per frame to a
          // limit of 1, so the trail lingers before it spreads.
          bullet.BulletAngle = Tools.DegToRad(Tools.GetRandom() * 360);
          bullet.Speed = 0;
          bullet.SpeedChange = 0.01f;
          bullet.SpeedLimit = 1f;
        }

        RegisterEntity(new EntityColourFire(graphics, sound, bx, by, BulletColor.Green));
      }
    }
  }
}
