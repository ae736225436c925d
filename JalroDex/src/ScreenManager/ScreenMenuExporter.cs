/*
 * Builds a fixed menu tree in memory and saves it as XNA intermediate XML. Leaf submenus are
 * created first because each LinkEntry receives its target ScreenEntity when it is constructed, so
 * a parent can only link to a child that already exists; links given a null target lead nowhere.
 * The finished main menu and a separate suspend popup are then serialized to two files, relative
 * to the current working directory.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using JalroDex.Shared;
using Microsoft.Xna.Framework;
using JalroDex.Shared.ScreenMenu;
using JalroDex.Shared.ScreenMenu.Entities;

namespace JalroDex.ScreenManager
{
    /// <summary>
    /// Holds no state, so Export can be called any number of times and rebuilds the whole tree on
    /// each call.
    /// </summary>
    public static class ScreenMenuExporter
    {
        /// <summary>
        /// Each entry is appended through a cast of Entries to List&lt;IScreenEntry&gt;, so the
        /// ScreenEntity constructor must supply that concrete list type; with any other type the
        /// cast yields null and the Add call throws.
        /// </summary>
        public static void Export()
        {
            #region options part

            //graphic
            ScreenEntity graphic = new ScreenEntity("Graphic setup");
            (graphic.Entries as List<IScreenEntry>).Add(new LinkEntry("Resolution", null));
            (graphic.Entries as List<IScreenEntry>).Add(new LinkEntry("Gamma", null));
            (graphic.Entries as List<IScreenEntry>).Add(new LinkEntry("Fullscrean", null));
            (graphic.Entries as List<IScreenEntry>).Add(new LinkEntry("Multi sampling", null));
            (graphic.Entries as List<IScreenEntry>).Add(new ActionEntry("Back", EntryAction.Back));

            //sound
            ScreenEntity sound = new ScreenEntity("Sounds setup");
            (sound.Entries as List<IScreenEntry>).Add(new LinkEntry("Music volume", null));
            (sound.Entries as List<IScreenEntry>).Add(new LinkEntry("Sounds volume", null));
            (sound.Entries as List<IScreenEntry>).Add(new LinkEntry("Voices volume", null));
            (sound.Entries as List<IScreenEntry>).Add(new LinkEntry("Nature sounds volume", null));
            (sound.Entries as List<IScreenEntry>).Add(new LinkEntry("Background sounds volume", null));
            (sound.Entries as List<IScreenEntry>).Add(new ActionEntry("Back", EntryAction.Back));

            //network
            ScreenEntity network = new ScreenEntity("Network setup");
            (network.Entries as List<IScreenEntry>).Add(new LinkEntry("Graphic", null));
            (network.Entries as List<IScreenEntry>).Add(new LinkEntry("Sound", null));
            (network.Entries as List<IScreenEntry>).Add(new LinkEntry("Network", null));
            (network.Entries as List<IScreenEntry>).Add(new ActionEntry("Back", EntryAction.Back));

            //controls
            ScreenEntity controls = new ScreenEntity("Controls setup");
            (controls.Entries as List<IScreenEntry>).Add(new LinkEntry("Graphic", null));
            (controls.Entries as List<IScreenEntry>).Add(new LinkEntry("Sound", null));
            (controls.Entries as List<IScreenEntry>).Add(new LinkEntry("Network", null));
            (controls.Entries as List<IScreenEntry>).Add(new ActionEntry("Back", EntryAction.Back));

            //options
            ScreenEntity options = new ScreenEntity("Options");
            (options.Entries as List<IScreenEntry>).Add(new LinkEntry("Graphic", graphic));
            (options.Entries as List<IScreenEntry>).Add(new LinkEntry("Sound", sound));
            (options.Entries as List<IScreenEntry>).Add(new LinkEntry("Network", network));
            (options.Entries as List<IScreenEntry>).Add(new LinkEntry("Controls", controls));
            (options.Entries as List<IScreenEntry>).Add(new ActionEntry("Back", EntryAction.Back));
            #endregion

            #region main menu

            // Built without a title, unlike every submenu; its Options link points at the options
            // screen assembled above, which in turn links to the four setup screens.
            ScreenEntity mainMenu = new ScreenEntity();
            (mainMenu.Entries as List<IScreenEntry>).Add(new ActionEntry("Play game", EntryAction.PlayGame));
            (mainMenu.Entries as List<IScreenEntry>).Add(new LinkEntry("Options", options));
            (mainMenu.Entries as List<IScreenEntry>).Add(new PopupEntry("Exit", "Are you sure you want to exit?", EntryAction.ExitGame,
                EntryButtons.ApplyExit));
            #endregion

            //main menu
            using (XmlWriter write = XmlWriter.Create("menu_new.xml", new XmlWriterSettings() { Indent = true }))
            {
                // Serializes the whole tree reachable from the main menu, so the nested
                // ScreenEntity objects held as LinkEntry targets are written into this one file.
                IntermediateSerializer.Serialize(write, mainMenu, null);
            }

            //suspend popup menu
            PopupEntry suspendMenu = new PopupEntry("Are you sure?", EntryAction.ApplySuspend, EntryButtons.ApplyExit);
            // The suspend popup is written on its own, apart from the main menu's Exit popup;
            // XmlWriter.Create overwrites any existing file of that name.
            using (XmlWriter write = XmlWriter.Create("suspendMenu_new.xml", new XmlWriterSettings() { Indent = true }))
            {
                IntermediateSerializer.Serialize(write, suspendMenu, null);
            }
        }
    }
}
