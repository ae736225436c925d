/*
 * Provides a chase-style camera component: callers feed the followed object's position, direction
 * and up vector through UpdateTarget or the properties, and ViewMatrix derives the view from them
 * on every read. The projection is built once in the constructor, and the first Camera created is
 * exposed as Current.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using JalroDex.Shared;
using JalroDex.Shared.Interfaces;

namespace JalroDex.CameraEngine
{
    public enum CameraMode
    {
        Free,
        
        FirstPerson,
        
        FirstPersonDynamic,
        
        FirstPersonSpring
    }


    public class Camera : GameComponent, ICamera
    {
        /// <summary>
        /// Set only by the first Camera constructed; later instances leave it unchanged.
        /// </summary>
        static Camera _current;
        public static Camera Current
        {
            get { return _current; }
        }
       
        
        #region Camera Attributes
        /// <summary>
        /// Raises both the eye and the look-at point two units above the tracked position.
        /// </summary>
        Vector3 targetOffset = new Vector3(0f, 2f, 0f);
        Matrix projection;

        public Matrix ViewMatrix
        {
            // The eye sits one ObjectDirection length behind the target, so that vector's length
            // sets the follow distance; with Initialize's defaults (position (0,2,0), direction
            // (1,0,0)) the eye is at (-1,4,0) looking at (0,4,0).
            get { return Matrix.CreateLookAt(ObjectPosition - objectDirection + targetOffset, ObjectPosition +targetOffset, Vector3.Up); }
        }
        public Matrix ProjectionMatrix
        {
            get { return projection; }
        }
        #endregion
        
        #region Target Attributes
        Vector3 objectPosition;
        Vector3 objectDirection;
        Vector3 objectUp;
        
        /// <summary>
        /// Gets the Position of ControlledTarget.
        /// </summary>
        public Vector3 ObjectPosition
        {
            get { return objectPosition; }
            set { objectPosition = value; }
        }
        
        /// <summary>
        /// Gets the Direction of ControlledTarget.
        /// </summary>
        public Vector3 ObjectDirection
        {
            get { return objectDirection; }
            set { objectDirection = value; }
        }
        Vector3 objectDirectionBuffer;
        
        /// <summary>
        /// Gets the Up of ControlledTarget.
        /// </summary>
        public Vector3 ObjectUp
        {
            get { return objectUp; }
            set { objectUp = value; }
        }
        #endregion
        

        
        #region Initialization
        public Camera(Game game) 
            : base(game)
        {
            if (_current == null)
            {
                _current = this;
            }
            // The aspect ratio is read from the viewport only here, so the graphics device must
            // already exist when the camera is constructed.
            projection = Matrix.CreatePerspectiveFieldOfView(
                MathHelper.ToRadians(45f), // 45 degree angle
                Game.GraphicsDevice.Viewport.AspectRatio,
                0.02f, 700f);
            game.IsMouseVisible = true;
        }

        public override void Initialize()
        {
            
            objectPosition = Vector3.UnitY * 2;
            objectDirection = Vector3.UnitX;
            base.Initialize();
        }
        #endregion
        
        #region Reset Camera
        public void UpdateTarget(Vector3 Position, Vector3 Direction, Vector3 Up)
        {
            ObjectPosition = Position;
            ObjectDirection = Direction;
            ObjectUp = Up;
        }
        #endregion 
        
        
        #region Camera System Updates
        public override void Update(GameTime gameTime)
        {
        	base.Update(gameTime);
        }
        #endregion


    }
}
