// Stand-in: the lens-flare renderer that JalroDexGame adds on the HiDef profile is not part of
// this code. This plain component only lets the game build and run; it draws nothing.
using Microsoft.Xna.Framework;

namespace JalroDex.WorldSkyEngine
{
    public class LensFlareComponent : DrawableGameComponent
    {
        public LensFlareComponent(Game game)
            : base(game)
        {
        }
    }
}
