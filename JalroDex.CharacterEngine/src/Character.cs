using System;
using JalroDex.CameraEngine;
using JalroDex.Shared;
using JalroDex.Shared.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace JalroDex.CharacterEngine
{
	public partial class Character : DrawableGameComponent
	{
		/// <summary>
		/// Character current instance of this class
		/// </summary>
		protected static Character _current = null;

		// Active ensures that there is ONLY ONE character in the game.
		private static Character _active = null;
		public static Character Active { get { return _active; } }

		private Vector3 position;
		// Only direction.Y is read, as the yaw in radians. A yaw of zero faces +X.
		private Vector3 direction;
		private Vector3 up;
		private Model model;

		/// <summary>
		/// Character current instance of this class.
		/// Holds the first Character ever constructed; later instances never replace it.
		/// </summary>
		public static Character Current
		{
			get { return _current; }
		}

		/// <summary>
		/// Character constructor.
		/// Only the first Character built becomes Current and Active; later ones still update and
		/// draw, but Current and Active keep pointing at the first.
		/// </summary>
		/// <param name="game">Game instance</param>
		public Character(Game game)
			: base(game)
		{
			if (_current == null)
			{
				_current = this;
			}
			// Make active if there is no character.
			if (_active == null)
			{
				_active = this;
			}
		}

		/// <summary>
		/// Character position property of Character class
		/// </summary>
		/// <returns>character position</returns>
		public Vector3 Position
		{
			get { return position; }
		}

		/// <summary>
		/// Character direction [facing] property of Character class
		/// </summary>
		/// <returns>character direction</returns>
		public Vector3 Direction
		{
			// Facing comes only from the yaw in direction.Y, turning +X about the Y axis, so
			// facing always stays horizontal. At yaw 0 it is (1,0,0).
			// The result is always unit length, which CreateWorld needs.
			get { return Vector3.Transform(Vector3.UnitX, Matrix.CreateRotationY(direction.Y)); }
		}

		/// <summary>
		/// Character up property of Character class
		/// </summary>
		/// <returns>character up value</returns>
		public Vector3 Up
		{
			get { return up; }
		}

		/// <summary>
		/// initializing Character before doing any drawing and updating
		/// </summary>
		public override void Initialize()
		{
			position = Vector3.Zero;
			direction = Vector3.Zero;
			up = Vector3.Up;
			base.Initialize();
		}

		/// <summary>
		/// loading all contents for Character from content manager
		/// </summary>
		protected override void LoadContent()
		{
			model = Game.Content.Load<Model>(@"Character\Models\dude-1");
			base.LoadContent();
		}

		/// <summary>
		/// unloading only Character contents from memory
		/// </summary>
		protected override void UnloadContent()
		{
			base.UnloadContent();
		}

		/// <summary>
		/// drawing Character model using Drawing engine
		/// </summary>
		/// <param name="gameTime">gametime to keep track</param>
		public override void Draw(GameTime gameTime)
		{
			if (Visible)
			{
				// The model is loaded in LoadContent, so drawing relies on that having run first.
				model.DrawOnPosition(Position, Direction, Up, Camera.Current);
			}
			base.Draw(gameTime);
		}

		/// <summary>
		/// main update method that updates Character position and camera target
		/// </summary>
		/// <param name="gameTime">keeping track of time</param>
		public override void Update(GameTime gameTime)
		{
			// get current keyboard state
			KeyboardState keyboardState = Keyboard.GetState();
			GamePad.GetState(PlayerIndex.One);

			// rotate left and right
			if (keyboardState.IsKeyDown(Keys.Left) || keyboardState.IsKeyDown(Keys.A))
			{
				// Turning is a fixed step per Update call, so the turn rate depends on how often
				// Update runs.
				// Turning is per Update call, not scaled by elapsed time: 0.025 × π/2 ≈ 0.039 rad a
				// frame, so a full turn takes about 160 updates.
				// Each Update turns by PiOver4/20, about 0.039 rad. The step is not scaled by
				// gameTime, so a full turn takes 160 updates, whatever the frame rate.
				direction.Y += 0.03926991f;
			}
			if (keyboardState.IsKeyDown(Keys.Right) || keyboardState.IsKeyDown(Keys.D))
			{
				direction.Y -= 0.03926991f;
			}

			// forward and Backward
			// Direction is a rotated unit vector, so forward moves exactly 0.14 a frame and back
			// moves 0.11.
			if (keyboardState.IsKeyDown(Keys.Up) || keyboardState.IsKeyDown(Keys.W))
			{
				// Forward moves 0.14 units per update and backward 0.11, so backing up is slower.
				position += Direction * 0.14f;
			}
			if (keyboardState.IsKeyDown(Keys.Down) || keyboardState.IsKeyDown(Keys.S))
			{
				position -= Direction * 0.11f;
			}

			// strafe (move sideways)
			// Turning the facing +90° about Y gives the sideways axis. Facing +X, Q moves 0.1
			// toward −Z and E moves 0.1 toward +Z.
			if (keyboardState.IsKeyDown(Keys.Q))
			{
				// Strafing turns the facing a quarter turn about Y. Q steps one way and E the
				// other, by 0.1 each.
				// Turning the heading +90° about Y gives the sideways axis: at yaw 0, (1,0,0)
				// becomes (0,0,-1).
				position += Vector3.Transform(Direction, Matrix.CreateRotationY(MathHelper.PiOver2)) * 0.1f;
			}
			if (keyboardState.IsKeyDown(Keys.E))
			{
				position -= Vector3.Transform(Direction, Matrix.CreateRotationY(MathHelper.PiOver2)) * 0.1f;
			}

			// update character position in camera
			// The camera gets the position after this frame's moves, so it follows without a frame
			// of lag.
			// Camera.Current must already exist when Update first runs.
			Camera.Current.UpdateTarget(Position, Direction, Up);
			base.Update(gameTime);
		}
	}
}
