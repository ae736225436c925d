/*
 * Tracks the first constructed XNA game component of this class as a shared static instance, while
 * Initialize and Update defer to the base class.
 */
namespace JalroDex.InputEngine
{
	using Microsoft.Xna.Framework;
	
	public partial class InputComponent : GameComponent
	{
		#region CurrentField

		private static InputComponent _current;

		public static InputComponent Current
		{
			get
			{
				return _current;
			}
		}
		
		#endregion
	
		#region Constructor

		public InputComponent(Game game)
			: base(game)
		{
			// Later instances leave Current pointing at the first one, and before any construction
			// it is null.
			if (_current == null)
			{
				_current = this;
			}
		}
		
		#endregion
		
		#region Methods

		public override void Initialize()
		{
			base.Initialize();
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
		}
		
		#endregion
	}
}
