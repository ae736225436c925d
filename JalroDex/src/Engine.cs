/*
 * Global static holders for the graphics device manager and sound effects, shared by reference
 * across the program; each field stays null until assigned.
 */
#region using

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using JalroDex.CameraEngine;
using JalroDex.MapEngine;
using JalroDex.Shared;
using JalroDex.CharacterEngine;
using Microsoft.Xna.Framework.Graphics;
using JalroDex.WorldSkyEngine;
using JalroDex.InputEngine;

#endregion

namespace JalroDex
{
    public static class Engine
    {
        #region Devices

        public static GraphicsDeviceManager DeviceManager;

        #endregion

        #region Sounds
        public static SoundEffect soundEngine;
        /// <summary>
        /// Separate from soundEngine so one playing engine sound can be controlled on its own.
        /// </summary>
        public static SoundEffectInstance soundEngineInstance;
        public static SoundEffect soundHyperspaceActivation;
        #endregion
    }
}
