using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using JalroDex.CameraEngine;

namespace JalroDex.CharacterEngine
{
    public partial class Character : DrawableGameComponent
    {
        // Active ensures that there is ONLY ONE character in the game.
        private static Character _active = null;
        public static Character Active { get { return _active; } }

        /// <summary>
        /// Only the first Character built becomes Active; later ones still update and draw, but
        /// Active keeps pointing at the first.
        /// </summary>
        public Character(Game game)
            : base(game)
        {
            // Make active if there is no character.
            if (_active == null)
            {
                _active = this;
            }
        }

        public Vector3 Position { get { return position; } }

        public Vector3 Direction
        {
            get
            {
                // The direction field holds only the yaw, in radians, in its Y component. The
                // heading is +X turned about Y, so a yaw of 0 gives (1,0,0). The result is always
                // unit length, which CreateWorld needs.
                return Vector3.Transform(
                    Vector3.UnitX,
                    Matrix.CreateRotationY(direction.Y));
            }
        }

        public Vector3 Up { get { return up; } }

        public override void Initialize()
        {
            position = Vector3.Zero;
            direction = Vector3.Zero;

            up = Vector3.Up;

            base.Initialize();
        }
        protected override void LoadContent()
        {
            model = base.Game.Content.Load<Model>(@"Character\Models\dude-1");
            base.LoadContent();
        }
        protected override void UnloadContent()
        {
            base.UnloadContent();
        }
        public override void Update(GameTime gameTime)
        {
            // get current keyboard state
            KeyboardState state = Keyboard.GetState();
            GamePadState gamePad1 = GamePad.GetState(PlayerIndex.One);

            // rotate left and right
            if (state.IsKeyDown(Keys.Left) || state.IsKeyDown(Keys.A))
            {
                // Each Update turns by PiOver4/20, about 0.039 rad. The step is not scaled by
                // gameTime, so a full turn takes 160 updates, whatever the frame rate.
                direction.Y += MathHelper.PiOver4 / 20.0f;
            }
            if (state.IsKeyDown(Keys.Right) || state.IsKeyDown(Keys.D))
            {
                direction.Y -= MathHelper.PiOver4 / 20.0f;
            }

            // forward and Backward
            if (state.IsKeyDown(Keys.Up) || state.IsKeyDown(Keys.W))
            {
                // Forward moves 0.14 units per update and backward 0.11, so backing up is slower.
                position += Direction * 0.14f;
            }
            if (state.IsKeyDown(Keys.Down) || state.IsKeyDown(Keys.S))
            {
                position -= Direction * 0.11f;
            }

            // strafe (move sideways)
            if (state.IsKeyDown(Keys.Q))
            {
                // Turning the heading +90° about Y gives the sideways axis: at yaw 0, (1,0,0)
                // becomes (0,0,-1).
                position += Vector3.Transform(Direction,
                    Matrix.CreateRotationY(MathHelper.PiOver2)) * 0.1f;
            }
            if (state.IsKeyDown(Keys.E))
            {
                position -= Vector3.Transform(Direction,
                    Matrix.CreateRotationY(MathHelper.PiOver2)) * 0.1f;
            }

            // update character position in camera
            UpdateCameraTarget();

            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            DrawModel(model);

            base.Draw(gameTime);
        }

        private void DrawModel(Model model)
        {
            // building transform for character
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            // effects on character
            foreach (ModelMesh mesh in model.Meshes)
            {
                // Every mesh effect is cast to BasicEffect, so a model built with another effect
                // type throws here.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // The bone transform comes first, then the character's world placement.
                    effect.World = transforms[mesh.ParentBone.Index] *
                                    Matrix.CreateWorld(
                                    Position,
                                    Direction,
                                    Up);

                    effect.View = Camera.Active.ViewMatrix;
                    effect.Projection = Camera.Active.ProjectionMatrix;

                    effect.EnableDefaultLighting();
                    effect.PreferPerPixelLighting = true;

                    // Fog runs from 1000 to 3200 units and fades to black.
                    effect.FogEnabled = true;
                    effect.FogColor = Vector3.Zero;
                    effect.FogStart = 1000;
                    effect.FogEnd = 3200;
                }
                mesh.Draw();
            }

        }

        private void UpdateCameraTarget()
        {
            Camera.Active.ObjectPosition = Position;
            Camera.Active.ObjectDirection = Direction;
            Camera.Active.ObjectUp = Up;
        }
    }
}
