/*
 * Sets up and starts the inherited image picker, then gives the chosen picture to a BrushTool and
 * enables the next button. Start builds the shared ImagePickerData with the callback target, and
 * PickPicture fills in its options and starts picking. When the base class reports the image as
 * loaded, ImageLoaded reads it back from that data.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImagePickerPhoto : ImagePicker 
{
	private Texture2D image = null;
	public Selectable btnNext;
	public bool useCamera=false;
	public bool useDefault=false;

	private ImagePickerData data;
	
	public bool bestFit = true;

	// Use this for initialization
	internal void Start () {
		
		// Start must run before PickPicture, which writes into this object.
		data=new ImagePickerData();
		
		data.loadImage=image;
		data.fileName=null;
		
		//We need to set the receiver of the callback
		data.gameObject = gameObject.name;
		data.callback = ImagePickerCallback;
	}

	public void PickPicture ()
	{
		data.bestFit = bestFit;
		
		data.showCamera = useCamera;
		data.useDefault=useDefault;
		
		data.fileSubDir="xxd";
		// Picked images are limited to 256 by 256.
		data.maxWidth=256;
		data.maxHeight=256;
		//now start the image picker
		StartImagePicker(data);
	}

	public override void ImagePickerCallback(string result)
	{
		base.ImagePickerCallback(result);
	}

	protected override void ImageLoaded()
	{
		base.ImageLoaded();
		
		image=data.loadImage;
		FindObjectOfType<BrushTool>().SetPicture(image);
		btnNext.interactable=true;
	}
}
