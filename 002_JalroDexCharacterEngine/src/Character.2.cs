using System;
using Microsoft.Xna.Framework;					
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using JalroDex.CameraEngine;
using JalroDex.Shared; 

namespace JalroDex.CharacterEngine
{
    public partial class Character : DrawableGameComponent
    {
        /// <summary>
        /// Character current instance of this class
        /// </summary>
        protected static Character _current = null;

        /// <summary>
        /// Character current instance of this class
        /// </summary>
        public static Character Current { get { return _current; } }

        /// <summary>
        /// Character constructor
        /// </summary>
        /// <param name="game">Game instance</param>
        public Character(Game game) : base(game)
        {
            // Only the first Character built becomes Current; later instances never replace it.
            if(_current == null)
                _current = this;
        }

        /// <summary>
        /// Character position property of Character class
        /// </summary>
        /// <returns>character position</returns>
        public Vector3 Position { get { return position; } }
        /// <summary>
        /// Character direction [facing] property of Character class
        /// </summary>
        /// <returns>character direction</returns>
        public Vector3 Direction { get { return Vector3.Transform(Vector3.UnitX, Matrix.CreateRotationY(direction.Y)); } }
        
        /// <summary>
        /// Character up property of Character class
        /// </summary>
        /// <returns>character up value</returns>
        public Vector3 Up { get { return up; } }

        /// <summary>
        /// initializing Character before doing any drawing and updating
        /// </summary>
        public override void Initialize()
        {
            position = Vector3.Zero;
            // Only direction.Y is read, as the yaw in radians. A yaw of zero faces +X.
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
            if (this.Visible == true)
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
            KeyboardState key = Keyboard.GetState();
            GamePadState pad = GamePad.GetState(PlayerIndex.One);

            // Turning is per Update call, not scaled by elapsed time: 0.025 × π/2 ≈ 0.039 rad a
            // frame, so a full turn takes about 160 updates.
            if (key.IsKeyDown(Keys.Left) || key.IsKeyDown(Keys.A))
                direction.Y += 0.025f * MathHelper.PiOver2;
            
            if (key.IsKeyDown(Keys.Right) || key.IsKeyDown(Keys.D))
                direction.Y -= 0.025f * MathHelper.PiOver2;

            // Direction is a rotated unit vector, so forward moves exactly 0.14 a frame and back
            // moves 0.11.
            if (key.IsKeyDown(Keys.Up) || key.IsKeyDown(Keys.W))
                position += Direction * 0.14f;
            
            if (key.IsKeyDown(Keys.Down) || key.IsKeyDown(Keys.S))
                position -= Direction * 0.11f;

            // Turning the facing +90° about Y gives the sideways axis. Facing +X, Q moves 0.1
            // toward −Z and E moves 0.1 toward +Z.
            if (key.IsKeyDown(Keys.Q))
                position += Vector3.Transform(Direction, Matrix.CreateRotationY((float)Math.PI / 2)) * 0.1f;

            if (key.IsKeyDown(Keys.E))
                position -= Vector3.Transform(Direction, Matrix.CreateRotationY((float)Math.PI / 2)) * 0.1f;

            // This runs after the moves so the camera follows this frame's position.
            // Camera.Current must already exist when Update first runs.
            Camera.Current.UpdateTarget(Position, Direction, Up);

            base.Update(gameTime);
        }
    }
}
