/*
 * Declares a contract that builds sprite frames and their source textures from assets, using
 * lookup and loading delegates that the caller supplies.
 */
using UnityEngine;

public interface ISpriteAggregator
{
    void Aggregate(PathFromGUIDDelegate guid2Path, LoadAssetDelegate load, GUIDFromPathDelegate path2Guid);
    Texture2D[] SourceTextures { get; }
    CSpriteFrame[] SpriteFrames { get; }
}
