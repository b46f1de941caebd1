// Stand-in for XNA 4's Microsoft.Xna.Framework.Storage, which MonoGame lacks and no registry serves.
// The game only passes a container along and opens its files (score.dat, settings.dat, replays)
// in the working folder itself, so these types carry nothing.
namespace Microsoft.Xna.Framework.Storage
{
    public class StorageContainer { }

    public class StorageDevice { }
}
