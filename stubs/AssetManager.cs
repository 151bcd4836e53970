// Stand-in for the game's asset-manager namespace, which the journal imports and does not use.
namespace Blizzard.T5.AssetManager
{
}
