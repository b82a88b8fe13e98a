/*
 * Delegate types for loading an asset by path and type, getting an asset's path, and converting
 * between string asset identifiers.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

public delegate Object AssetLoaderDelegate(string path, Type type);
public delegate Object LoadAssetDelegate(string path, Type type);
public delegate string GetAssetPathDelegate(Object asset);
public delegate string PathFromGUIDDelegate(string path);
public delegate string GUIDFromPathDelegate(string guid);
