using JalroDex.CameraEngine;
using JalroDex.Shared.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace JalroDex.CharacterEngine
{
	public partial class Character : DrawableGameComponent
	{
		/// <summary>
		/// Holds the first Character ever constructed; later instances never replace it.
		/// </summary>
		public static Character Current
		{
			get { return _current; }
		}
		public Character(Game game)
			: base(game)
		{
			if (_current == null)
			{
				_current = this;
			}
		}
		public Vector3 Position
		{
			get { return position; }
		}
		public Vector3 Direction
		{
			// Facing comes only from the yaw in direction.Y, turning +X about the Y axis, so
			// facing always stays horizontal. At yaw 0 it is (1,0,0).
			get { return Vector3.Transform(Vector3.UnitX, Matrix.CreateRotationY(direction.Y)); }
		}
		public Vector3 Up
		{
			get { return up; }
		}
		public override void Initialize()
		{
			position = Vector3.Zero;
			direction = Vector3.Zero;
			up = Vector3.Up;
			base.Initialize();
		}
		protected override void LoadContent()
		{
			model = Game.Content.Load<Model>(@"Character\Models\dude-1");
			base.LoadContent();
		}

		protected override void UnloadContent()
		{
			base.UnloadContent();
		}
		public override void Draw(GameTime gameTime)
		{
			if (Visible)
			{
				model.DrawOnPosition(Position, Direction, Up, (ICamera)Camera.Current);
			}
			base.Draw(gameTime);
		}
		public override void Update(GameTime gameTime)
		{
			KeyboardState keyboardState = Keyboard.GetState();
			GamePad.GetState(PlayerIndex.One);
			if (keyboardState.IsKeyDown(Keys.Left) || keyboardState.IsKeyDown(Keys.A))
			{
				// Turning is a fixed step per Update call, so the turn rate depends on how often
				// Update runs.
				direction.Y += 0.03926991f;
			}
			if (keyboardState.IsKeyDown(Keys.Right) || keyboardState.IsKeyDown(Keys.D))
			{
				direction.Y -= 0.03926991f;
			}
			if (keyboardState.IsKeyDown(Keys.Up) || keyboardState.IsKeyDown(Keys.W))
			{
				position += Direction * 0.14f;
			}
			if (keyboardState.IsKeyDown(Keys.Down) || keyboardState.IsKeyDown(Keys.S))
			{
				position -= Direction * 0.11f;
			}
			if (keyboardState.IsKeyDown(Keys.Q))
			{
				// Strafing turns the facing a quarter turn about Y. Q steps one way and E the
				// other, by 0.1 each.
				position += Vector3.Transform(Direction, Matrix.CreateRotationY(MathHelper.PiOver2)) * 0.1f;
			}
			if (keyboardState.IsKeyDown(Keys.E))
			{
				position -= Vector3.Transform(Direction, Matrix.CreateRotationY(MathHelper.PiOver2)) * 0.1f;
			}
			// The camera gets the position after this frame's moves, so it follows without a frame
			// of lag.
			Camera.Current.UpdateTarget(Position, Direction, Up);
			base.Update(gameTime);
		}
	}
}
