/*
 * Draws a slowly spinning textured sky sphere as a game component. LoadContent loads the sphere
 * model and the day texture into a TextureMaterial. Update advances the spin angle and rebuilds
 * the world matrix. Draw saves the device's rasterizer and depth states, pushes the texture, the
 * world matrix and the camera's view and projection into every BasicEffect, draws each mesh, then
 * puts the saved states back. The first instance constructed is exposed through Current.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using JalroDex.CameraEngine;

namespace JalroDex.WorldSkyEngine
{
    public class WorldSkyEngine : DrawableGameComponent
    {
        private static WorldSkyEngine _current;
        public static WorldSkyEngine Current { get { return _current; } }

        private TextureMaterial textureMaterial;
        private Matrix worldMatrix;
        private float rotationY;

        private Vector3 position;
        public Vector3 Position { get { return position; } set { position = value; } }

        private Model skydomeModel;

        private DepthStencilState depthStencilState;
        private RasterizerState rasterizerState;

        public WorldSkyEngine(Game game) : base(game)
        {
            // Later instances leave Current pointing at the first one.
            if (_current == null) 
                _current = this;
        }

        protected override void LoadContent()
        {
            skydomeModel = Game.Content.Load<Model>("Nature/Skys/sphere");
            GetTextureMaterial("skysDay", Vector2.One);
        }

        private void GetTextureMaterial(string textureFilename, Vector2 tile)
        {
            var texture = Game.Content.Load<Texture2D>("Nature/Skys/Day/" + textureFilename);
            this.textureMaterial = new TextureMaterial(texture, tile);        
        }

        private void SetEffectMaterial(BasicEffect basicEffect, Matrix viewMatrix, Matrix projectionMatrix)
        {
            basicEffect.DiffuseColor = Color.White.ToVector3();
            basicEffect.Texture = textureMaterial.Texture;
            basicEffect.TextureEnabled = true;
            basicEffect.World = worldMatrix;
            basicEffect.View = viewMatrix;
            basicEffect.Projection = projectionMatrix;        
        }

        private void SaveGraphicsDeviceState()
        {
            this.rasterizerState = GraphicsDevice.RasterizerState;
            this.depthStencilState = GraphicsDevice.DepthStencilState;
        }

        private void RestoreGraphicsDeviceState()
        {
            this.GraphicsDevice.RasterizerState = this.rasterizerState;
            this.GraphicsDevice.DepthStencilState = this.depthStencilState;
        }

        public override void Update(GameTime gameTime)
        {
            // At 0.05 radians per second a full turn takes about 126 seconds (2π / 0.05).
            rotationY += (float)gameTime.ElapsedGameTime.TotalSeconds * 0.05f;
            // XNA multiplies row vectors, so the sphere is scaled by 80, then turned, then moved
            // to Position. Until Update runs, the matrix stays the default zero matrix.
            worldMatrix =      Matrix.CreateScale(80) 
                            *   Matrix.CreateRotationY(rotationY) 
                            *   Matrix.CreateTranslation(position.X,position.Y,position.Z);
        }

        public override void Draw(GameTime gameTime)
        {
            SaveGraphicsDeviceState();
            GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
            GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            foreach (var mesh in skydomeModel.Meshes)
            {
                // Cast throws if a mesh carries an effect that is not a BasicEffect.
                foreach (var basicEffect in mesh.Effects.Cast<BasicEffect>())
                {
                    SetEffectMaterial(basicEffect, Camera.Current.ViewMatrix, Camera.Current.ProjectionMatrix);
                }
                mesh.Draw();
            }

            // Restoring lets components drawn afterwards start from the states they had before
            // this one changed them.
            RestoreGraphicsDeviceState();    
        }
    }
}
