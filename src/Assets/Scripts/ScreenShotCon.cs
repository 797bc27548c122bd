/*
 * Lazily created singleton that captures camera renders into a texture. CaptureByCamera and
 * ShotTexSaveToPhoto both render a camera into a temporary screen-sized RenderTexture, copy the
 * requested rectangle into shotTex and restore the camera; the second also encodes PNG bytes and
 * saves them only when the permission callback reports true. Each capture replaces shotTex, which
 * GetShotTex returns. TexWithoutAlpha crops a texture to the bounds of its non-transparent pixels.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using UnityEngine.UI;
public class ScreenShotCon
{
    [DllImport("__Internal")]
    private static extern void _SavePhoto(string path);
    

    private Texture2D shotTex;
    static ScreenShotCon _instance;

    public static ScreenShotCon instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ScreenShotCon();
            }
            return _instance;
        }
    }

    public void CaptureScreenShot(Rect rect)
    {
        
    }

    public Texture2D GetShotTex()
    {
        return shotTex;
    }
    /// <summary>
    /// mRect is read from the active screen-sized RenderTexture, so it must lie within Screen.width
    /// by Screen.height.
    /// </summary>
    public Texture2D CaptureByCamera(Camera cam, Rect mRect)
    {
        // 创建一个RenderTexture对象
        RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 0);
        // 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机
        cam.targetTexture = rt;
        // Rendering by hand fills rt, and ReadPixels reads from RenderTexture.active, so both must
        // happen before the copy.
        cam.Render();

        RenderTexture.active = rt;
        // 创建Texture2D对象
        shotTex = new Texture2D((int)mRect.width, (int)mRect.height, TextureFormat.RGBA32, false);

        shotTex.ReadPixels(mRect, 0, 0);
        shotTex.Apply();

        // 释放相机，销毁渲染纹理
        cam.targetTexture = null;
        // Both the camera target and the active texture are cleared before rt is destroyed, so
        // nothing still points at it.
        RenderTexture.active = null;
        GameObject.Destroy(rt);
        return shotTex;
    }

    public void ShotTexSaveToPhoto(Camera cam, Rect mRect, string filename)
    {
        RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 0);
        // 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机
        cam.targetTexture = rt;
        cam.Render();

        RenderTexture.active = rt;
        // 创建Texture2D对象
        shotTex = new Texture2D((int)mRect.width, (int)mRect.height, TextureFormat.RGBA32, false);

        shotTex.ReadPixels(mRect, 0, 0);
        shotTex.Apply();

        // 释放相机，销毁渲染纹理
        cam.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(rt);

        //保存图片

        //将图片信息编码为字节信息
        byte[] bytes = shotTex.EncodeToPNG();
        // The callback is assigned before RequestPermission, replacing any earlier one, and holds
        // the bytes and file name until permission is answered.
        PluginManager.Instance.OnPermissionAction = (value)=> {
            if (value == true)
            {
                PluginManager.Instance.sharePlugin.SaveImage(filename, bytes, bytes.Length);
                Debug.Log("ImageSaveSucced");
            }
            else
            {
                if(Application.platform == RuntimePlatform.Android)
                    Debug.Log("ImageSaveFailed");
            }
            
            
        };
        PluginManager.Instance.RequestPermission();
    }

    /// <summary>
    /// Scans columns from the left for the first with a pixel of non-zero alpha, taking that column
    /// and the lowest such row in it, then scans from the right, taking the top-most such row.
    /// Example: a single opaque block from (2,3) to (4,6) gives corners (2,3) and (4,6) and a 3 by
    /// 4 result.
    /// </summary>
    Texture2D TexWithoutAlpha(Texture2D tex)
    {

        //寻找非透明的左上边界
        int leftTopX = -1;
        int leftTopY = -1;
        //寻找非透明的右下边界
        int rightBottomX = -1;
        int rightBottomY = -1;
        //寻找左上X坐标
        for (int i = 0; i < tex.width; i++)
        {
            if (leftTopX != -1 && leftTopY != -1)
            { //外围循环可以中断了,break代表跳出一重循环
                break;
            }
            for (int j = 0; j < tex.height; j++)
            {
                if (tex.GetPixel(i, j).a != 0)
                {
                    leftTopX = i;
                    leftTopY = j;
                    break;
                }
            }
        }

        //寻找右下坐标
        for (int i = tex.width - 1; i >= 0; i--)
        {
            if (rightBottomX != -1 && rightBottomY != -1)
            {
                break;
            }
            for (int j = tex.height - 1; j >= 0; j--)
            {
                if (tex.GetPixel(i, j).a != 0)
                {
                    rightBottomX = i;
                    rightBottomY = j;
                    break;
                }
            }
        }

        //创建新的texture，按照找到的大小截图
        Texture2D resultTex = new Texture2D(rightBottomX - leftTopX + 1, rightBottomY - leftTopY + 1);
        if (leftTopX != -1 && leftTopY != -1)
        {
            for (int i = leftTopX; i <= rightBottomX; i++)
            {
                for (int j = leftTopY; j <= rightBottomY; j++)
                { //复制像素颜色
                    resultTex.SetPixel(i - leftTopX, j - leftTopY, tex.GetPixel(i, j));
                }
            }
        }
        resultTex.Apply();
        return resultTex;
    }
}
