/*
 * Checks that ScreenMenuExporter.Export writes the main menu tree and the suspend popup as
 * intermediate XML. The test reads that XML back with the expected entries, actions and titles,
 * and requires its text to equal the files shipped in JalroDex/Data.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using JalroDex.ScreenManager;
using JalroDex.Shared.ScreenMenu;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using Xunit;

namespace JalroDex.Tests
{
    public class ExporterTests
    {
        /// <summary>
        /// Deserializes one intermediate-XML file into T through the content pipeline's
        /// IntermediateSerializer.
        /// </summary>
        static T Read<T>(string file)
        {
            using (XmlReader reader = XmlReader.Create(file))
            {
                return IntermediateSerializer.Deserialize<T>(reader, null);
            }
        }

        /// <summary>
        /// Walks up from the test output folder until a JalroDex/Data folder holds the named file,
        /// then returns that file's text. If no ancestor has it, dir becomes null and the loop
        /// throws.
        /// </summary>
        static string Shipped(string name)
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "JalroDex", "Data", name)))
                dir = dir.Parent;
            return File.ReadAllText(Path.Combine(dir.FullName, "JalroDex", "Data", name));
        }

        [Fact]
        public void ExportWritesTheMenuDataThatTheGameShips()
        {
            // Export writes into the current directory, so the current directory is pointed at a
            // fresh temp folder and restored in finally even if Export throws.
            string previous = Environment.CurrentDirectory;
            string temp = Directory.CreateTempSubdirectory().FullName;
            Environment.CurrentDirectory = temp;
            try
            {
                ScreenMenuExporter.Export();
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }

            IScreen menu = Read<IScreen>(Path.Combine(temp, "menu_new.xml"));
            Assert.Equal(new[] { "Play game", "Options", "Exit" }, menu.Entries.Select(e => e.Name));
            Assert.Equal(EntryAction.StartGame, ((IActionScreenEntry)menu.Entries.First()).Action);
            // Entry 1 is the Options link. Of its five entries, four are links whose screens carry
            // the setup titles, so OfType drops Back.
            IScreen options = ((ILinkScreenEntry)menu.Entries.ElementAt(1)).NextScreen;
            Assert.Equal(new[] { "Graphic", "Sound", "Network", "Controls", "Back" }, options.Entries.Select(e => e.Name));
            Assert.Equal(
                new[] { "Graphic setup", "Sounds setup", "Network setup", "Controls setup" },
                options.Entries.OfType<ILinkScreenEntry>().Select(link => link.NextScreen.Title));
            IPopupScreenEntry exit = (IPopupScreenEntry)menu.Entries.Last();
            Assert.Equal("Are you sure you want to exit?", exit.Message);
            Assert.Equal(EntryAction.ExitGame, exit.Action);

            IPopupScreenEntry suspend = Read<IPopupScreenEntry>(Path.Combine(temp, "suspendMenu_new.xml"));
            Assert.Equal("Are you sure?", suspend.Message);
            Assert.Equal(EntryAction.ApplySuspend, suspend.Action);
            Assert.Equal(EntryButtons.ApplyExit, suspend.Buttons);

            // The comparison is exact text, so any change in Export's output fails here until the
            // shipped files match it.
            Assert.Equal(Shipped("menu.xml"), File.ReadAllText(Path.Combine(temp, "menu_new.xml")));
            Assert.Equal(Shipped("suspendMenu.xml"), File.ReadAllText(Path.Combine(temp, "suspendMenu_new.xml")));
            // The temp folder is removed only after every assertion has passed.
            Directory.Delete(temp, true);
        }
    }
}
