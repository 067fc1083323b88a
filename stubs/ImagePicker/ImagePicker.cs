// Stand-in for the C# side of the phone's native photo picker: the gallery holds the one file that
// the start names (its `pick FILE` command); the picked file is decoded with StbImageSharp.
using System;
using System.IO;
using StbImageSharp;
using UnityEngine;

public class ImagePickerData
{
    public Texture2D loadImage;
    public string fileName, gameObject, fileSubDir;
    public ImageResultFunc callback;
    public bool bestFit, showCamera, useDefault;
    public int maxWidth, maxHeight;
}

public class ImagePicker : MonoBehaviour
{
    public static string galleryFile = "";
    ImagePickerData data;

    public void StartImagePicker(ImagePickerData data)
    {
        this.data = data;
        data.callback(galleryFile);
    }

    public virtual void ImagePickerCallback(string path)
    {
        if (path == "")
        {
            print("Picker: cancelled");
            return;
        }
        ImageResult image;
        try
        {
            image = ImageResult.FromMemory(File.ReadAllBytes(path), ColorComponents.RedGreenBlueAlpha);
        }
        catch (Exception e)
        {
            print("Picker: cannot load " + path + ": " + e.Message);
            return;
        }
        int w = image.Width, h = image.Height;
        if (w > data.maxWidth || h > data.maxHeight)
        {
            double scale = Math.Min((double)data.maxWidth / w, (double)data.maxHeight / h);
            w = data.bestFit ? Math.Max(1, (int)Math.Round(w * scale)) : data.maxWidth;
            h = data.bestFit ? Math.Max(1, (int)Math.Round(h * scale)) : data.maxHeight;
        }
        var texture = new Texture2D(w, h, TextureFormat.RGBA32, false);
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                int i = ((h - 1 - y) * image.Height / h * image.Width + x * image.Width / w) * 4;
                texture.SetPixel(x, y, new Color(image.Data[i] / 255f, image.Data[i + 1] / 255f, image.Data[i + 2] / 255f, image.Data[i + 3] / 255f));
            }
        texture.Apply();
        data.loadImage = texture;
        ImageLoaded();
    }

    protected virtual void ImageLoaded() { }
}
