/*
 * Loads textures through Unity Resources by appending a file name to a folder prefix fixed at
 * construction; LoadAllTexture ignores that prefix.
 */
using System;
using UnityEngine;

public class ResourceManager
{
    string loadDirectorypath;
    public ResourceManager(string path)
    {
        loadDirectorypath = path;
    }


    protected UnityEngine.Object[] LoadAllTexture(string path)
    {
        return Resources.LoadAll(path, typeof(Texture2D));
    }

    public Texture2D LoadTexture(string path)
    {
        return Resources.Load(this.loadDirectorypath + path) as Texture2D;
    }
}
