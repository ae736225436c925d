/*
 * Draws and drives a keyboard-controlled menu for an XNA game, built from a tree of Menu nodes
 * loaded from content. The open submenu is never stored. Update, Draw and DrawMenu each find it by
 * walking from the root through the indices in activeMenu, and activePosition picks the
 * highlighted entry in it. Update reads key presses and, through PositionAction, opens a submenu,
 * goes back, hides the component or exits the game. The confirm flag switches both Update and Draw
 * into a confirmation-box mode. LoadContent must run before Draw, which uses the loaded textures,
 * font and menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace JalroDex.XScreen
{
	public class XScreenMgr : DrawableGameComponent
	{
		/// <summary>
		/// Indices of the entries chosen to reach the open submenu, with the latest on top. Reverse
		/// yields them root first, which is the order the walks need.
		/// </summary>
		private Stack<int> activeMenu = new Stack<int>();
		private int activePosition = 0;
		/// <summary>
		/// Only the first instance created becomes Active. Later instances leave it unchanged.
		/// </summary>
		private static XScreenMgr _active = null;
		/// <summary>
		/// While true, the open entry's confirm text is shown. Update then answers only Enter,
		/// which runs that entry's action, or Escape, which cancels.
		/// </summary>
		private bool confirm = false;
		private Menu menu = null;
		private Texture2D menuBackgroundTexture;
		private Texture2D messageGradientTexture;
		private SpriteFont spriteFont;
		public static XScreenMgr Active{get{return _active;}}
		/// <summary>
		/// Kept from the last Update so that a key counts only on the frame it goes down.
		/// </summary>
		private KeyboardState previousCurrentKeyboardState;
		public XScreenMgr (Game game) : base(game) {
			if (_active == null) {
				_active=this;
			}
		}
		public override void Draw(GameTime gameTime){
			if (Visible) {
				using (SpriteBatch spriteBatch = new SpriteBatch(GraphicsDevice)) {
					spriteBatch.Begin();
					spriteBatch.Draw(menuBackgroundTexture,
						new Rectangle(0,0,
							GraphicsDevice.Viewport.Width,
							GraphicsDevice.Viewport.Height),
						Color.White); 
				spriteBatch.End();
				}
				DrawMenu(menu);
				if (confirm) {
					// The box shows the entry of the open submenu, the one Update confirms.
					Menu open=menu;
					foreach (int act in activeMenu.Reverse()) {
						open=open.positions[act];
					}
					MessageBox(open.positions[activePosition].confirm);
				}
				// SpriteBatch leaves its own blend, depth and sampler states on the device, so
				// they are reset here for whatever draws next.
				GraphicsDevice.BlendState=BlendState.Opaque;
				GraphicsDevice.DepthStencilState=DepthStencilState.Default;
				GraphicsDevice.SamplerStates[0]=SamplerState.LinearWrap;
				base.Draw(gameTime);
			}
		}
		void DrawMenu(Menu menu) {
			foreach (int act in activeMenu.Reverse()) {
				menu=menu.positions[act];
			}
			{
			// The title sits half a line below a sixth of the height, and entries start two lines
			// below that. With a 600-pixel viewport and LineSpacing 20, h is 100, the title is at
			// y 110 and the entries are at 140, 160 and 180.
			int h=GraphicsDevice.Viewport.Height/6;
			int yp = h+spriteFont.LineSpacing*2;
				using (SpriteBatch spriteBatch = new SpriteBatch(GraphicsDevice)) {
					spriteBatch.Begin();
					if (menu.title != null)
						spriteBatch.DrawString(spriteFont, menu.title,
							new Vector2(GraphicsDevice.Viewport.Width/2 - spriteFont.MeasureString(menu.title).X/2,
								h+spriteFont.LineSpacing/2),
							Color.White);
					for (int p=0;p<menu.positions.Count;p++) {
						// Entries without a name are not drawn but still keep their row, because y
						// is computed from p.
						if (menu.positions[p].name != null) {
							if (activePosition==p)
								spriteBatch.DrawString(spriteFont,
									menu.positions[p].name,
									new Vector2(GraphicsDevice.Viewport.Width/2 - spriteFont.MeasureString(menu.positions[p].name).X/2,
										yp+spriteFont.LineSpacing*p),
									Color.Yellow);
							else
								spriteBatch.DrawString(spriteFont,
									menu.positions[p].name,
									new Vector2(GraphicsDevice.Viewport.Width/2 - spriteFont.MeasureString(menu.positions[p].name).X/2,
										yp+spriteFont.LineSpacing*p),
									Color.White);
						}
					}
					spriteBatch.End();
				}
			}
		}
		void MessageBox(string Message) {MessageBox(Message,null);}
		void MessageBox(string Message, string Title){MessageBox(Message,Title,MessageBoxType.confirm);}
		void MessageBox(string Message, string Title, MessageBoxType Type) {
			// With d at 4 the box covers the middle half of the screen. On 800 by 600 it is the
			// rectangle 200, 150, 400, 300.
			int d=4;
			int yp=spriteFont.LineSpacing/2;
			
			using (SpriteBatch spriteBatch = new SpriteBatch(GraphicsDevice)) {
				spriteBatch.Begin();
				spriteBatch.Draw(messageGradientTexture,
					new Rectangle(GraphicsDevice.Viewport.Width/d, GraphicsDevice.Viewport.Height/d,
						GraphicsDevice.Viewport.Width*(d-2)/d, 
						GraphicsDevice.Viewport.Height*(d-2)/d), 
					new Color(200, 200, 200));
				if (Title!=null) {
					spriteBatch.DrawString(spriteFont, Title,
						new Vector2(GraphicsDevice.Viewport.Width/2 - spriteFont.MeasureString(Title).X/2,
							GraphicsDevice.Viewport.Height/d+yp),
						Color.White);
					// A title pushes the message down by one and a half lines.
					yp+=spriteFont.LineSpacing*3/2;
				}
				spriteBatch.DrawString(spriteFont, Message,
					new Vector2(GraphicsDevice.Viewport.Width/2 - spriteFont.MeasureString(Message).X/2,
						GraphicsDevice.Viewport.Height/d+yp),
					Color.White);
				spriteBatch.End();
			}
		}
		
		public override void Initialize(){
			base.Initialize();
		}
		protected override void LoadContent() {
			base.LoadContent();
			menuBackgroundTexture = 
				Game.Content.Load<Texture2D>(@"Interface\Textures\MenuBackground");
			messageGradientTexture =
				Game.Content.Load<Texture2D>(@"Interface\Textures\MessageGradient");
			spriteFont=Game.Content.Load<SpriteFont>(@"Interface\Fonts\MenuFont");
			menu=Game.Content.Load<Menu>("menu");
		}
		protected override void UnloadContent() {
			base.UnloadContent();
			Menu menu=new Menu();
			menu.positions.Add(new Menu() {name="Play game", title = "Game...", action=ActionType.close});
			menu.positions.Add(new Menu() {name="Options", title = "Options", action=ActionType.menu});
			menu.positions.Add(new Menu() {name="Exit", title = "Exit?", action=ActionType.exit});
			menu.positions[1].positions.Add(new Menu() {name="Graphic", title = "Graphic options", action=ActionType.menu});
			menu.positions[1].positions.Add(new Menu() {name="Sound", title = "Sound options", action=ActionType.menu});
			menu.positions[1].positions.Add(new Menu() {name="Network", title = "Network options", action=ActionType.menu});
			menu.positions[1].positions.Add(new Menu() {name="Back", action=ActionType.back});
			XmlWriterSettings settings=new XmlWriterSettings() {Indent=true};
		}
		public override void Update(GameTime gameTime) {
			base.Update(gameTime);
			KeyboardState currentKeyboardState = Keyboard.GetState();
			if (Visible) {
				// Nothing happens unless the keyboard state differs from the last frame. Each
				// check below also needs the key to have been up last frame, so holding a key acts
				// only once.
				if (currentKeyboardState != previousCurrentKeyboardState) {
					Menu menu=this.menu;
					
					foreach (int act in activeMenu.Reverse()) {
						menu=menu.positions[act];
					}
					if (confirm) {
						if (currentKeyboardState.IsKeyDown(Keys.Escape) &&
							previousCurrentKeyboardState.IsKeyUp(Keys.Escape)) 
							confirm = false;
						if (currentKeyboardState.IsKeyDown(Keys.Enter) &&
								previousCurrentKeyboardState.IsKeyUp(Keys.Enter)) { 
							confirm = false;
							// activePosition still indexes the open submenu, so this is the entry
							// that raised the box.
							menu=menu.positions[activePosition];
							PositionAction(menu.action);
						}
					
					} else {
						// Up and Down stop at the first and last entry instead of wrapping.
						if (currentKeyboardState.IsKeyDown(Keys.Up) &&
								previousCurrentKeyboardState.IsKeyUp(Keys.Up) &&
								activePosition>0) { activePosition--;	}
						if (currentKeyboardState.IsKeyDown(Keys.Down) &&
								previousCurrentKeyboardState.IsKeyUp(Keys.Down) &&
								activePosition<menu.positions.Count-1) { activePosition++; }	
						// Escape goes back only inside a submenu. At the root it does nothing.
						if (currentKeyboardState.IsKeyDown(Keys.Escape) &&
								previousCurrentKeyboardState.IsKeyUp(Keys.Escape) &&
								activeMenu.Count>0) { PositionAction(ActionType.back); }
						if (currentKeyboardState.IsKeyDown(Keys.Enter) &&
								previousCurrentKeyboardState.IsKeyUp(Keys.Enter)) { 
							menu=menu.positions[activePosition];
							// An entry with confirm text waits for a second Enter. Without one,
							// its action runs at once.
							if (menu.confirm!=null)
								confirm=true;
							else 
								PositionAction(menu.action);
						}	
					}
				}
			}
			// Stored even while hidden, so a key still held when the menu reappears does not fire.
			previousCurrentKeyboardState = currentKeyboardState;
		}
		void PositionAction(ActionType Action) {
			switch (Action) {
				case ActionType.close:
					Visible=false;break;
				case ActionType.exit:
					Game.Exit();break;
				case ActionType.menu:
					// Entering a submenu saves the parent's position and highlights the submenu's
					// first entry. Back pops that position so the parent's highlight returns. At
					// the root, back hides the menu.
					activeMenu.Push(activePosition);
					activePosition=0;
					break;
				case ActionType.back:
					if (activeMenu.Count>0) {
						activePosition=activeMenu.Pop();
					} else {
						Visible=false;
					}
					break;
			}
		}
	}
	/// <summary>
	/// One node of the menu tree. name is its label in the parent's list, title heads its own page,
	/// positions holds its children, and action and confirm decide what Enter on it does.
	/// </summary>
	public class Menu
	{
		public string title;
		public string name;
		public string confirm;
		public ActionType action;
		public List<string> values = new List<string>();
		public List<Menu> positions = new List<Menu>();
	}
	public enum ActionType:uint
	{
		exit,quit,close,back,menu
	}
	public enum MessageBoxType:uint
	{
		confirm,info,notice,warning,error,critical
	}
}
