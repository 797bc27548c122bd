// Plain stand-ins for the phone plug-ins: permissions are granted, images are saved into "Gallery" under
// persistentDataPath, and the rest record what they were asked.
using System;
using System.IO;
using UnityEngine;

public class RuntimePermissionScript
{
    private string receiver;

    public void setGameObjectName(string gameObjectName) { receiver = gameObjectName; }

    public void requestRuntimePermissions(int requestCode, long permissions)
    {
        Host.Record("RuntimePermissionScript.requestRuntimePermissions(" + requestCode + ")");
        GameObject.Find(receiver)?.SendMessage("onPermissionGranted", requestCode.ToString());
    }
}

public class ShareControllerScript
{
    public void SetGameObjectNameForShare(string gameObjectName) { }

    public void SaveImage(string filename, byte[] bytes, int length)
    {
        string dir = Path.Combine(Application.persistentDataPath, "Gallery");
        Directory.CreateDirectory(dir);
        File.WriteAllBytes(Path.Combine(dir, filename), bytes[..length]);
        Host.Record("ShareControllerScript.SaveImage(" + filename + ")");
    }
}

public class AnalyAdapter
{
    private static readonly AnalyAdapter instance = new AnalyAdapter();
    public static AnalyAdapter getInstance() { return instance; }
    public void setGameObjectName(string gameObjectName) { Host.Record("AnalyAdapter.setGameObjectName(" + gameObjectName + ")"); }
}

public class InternalAdapter
{
    private static readonly InternalAdapter instance = new InternalAdapter();
    public static InternalAdapter getInstance() { return instance; }

    public void makeToast(string msg)
    {
        Host.Record("InternalAdapter.makeToast(" + msg + ")");
        Console.WriteLine("toast: " + msg);
    }
}

public class AndroidHelper
{
    public static AndroidJavaObject getObj() { return new AndroidJavaObject(); }
}
