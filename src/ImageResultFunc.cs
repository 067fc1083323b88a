/// <summary>
/// Callback type that receives the path to an image as a string.
/// </summary>
public delegate void ImageResultFunc(string pathToImg);
