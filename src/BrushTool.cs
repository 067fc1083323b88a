/*
 * Lets the user reposition an editable copy of a texture or paint on it with a circular brush,
 * either erasing pixels to transparent or restoring them from the original. SetPicture copies the
 * source into a new RGBA32 texture, shows it, and restarts the BrushDo coroutine. While the
 * pointer is held, that coroutine maps the mouse to local coordinates each frame and either moves
 * the transform or rewrites pixels. ApplayImageToBall turns the edited texture into a sprite whose
 * pivot follows the panned position, and stores it on TortureController.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BrushTool : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public RawImage raw;
    Texture2D origin;
    Texture2D current;
    public Sprite[] sFaceCircle;
    public Image faceCircle;

    int width, height;
    float rad = 30;     
    Color transparentBrush = new Color(1, 1, 1, 0);
    //0 - move, 1 - erise, 2 - full
    int toolMode = 0;

    Vector2 offset;
    Vector2 pickedCoord;

    public Image[] tools;

    public void SetPicture(Texture2D origin)
    {
        // Stopping by name works only because the loop is also started by name, so only one
        // BrushDo loop runs after each new picture.
        StopCoroutine("BrushDo");
        this.origin = origin;
        width = origin.width;
        height = origin.height;

        current = new Texture2D(width, height, TextureFormat.RGBA32, false);
        current.SetPixels(origin.GetPixels());

        current.Apply();

        transform.localPosition = Vector3.zero;
        raw.texture = current;
        raw.SetNativeSize();
        raw.gameObject.SetActive(true);

        // Adding half the size treats the local origin as the texture centre, so for a 200x100
        // texture local (0,0) becomes pixel (100,50).
        offset = new Vector2(width * 0.5f, height * 0.5f);

        StartCoroutine("BrushDo");
    }

    bool mouseDown;
    IEnumerator BrushDo()
    {
        // The squared radius is taken once when the loop starts, so distances are compared without
        // a square root.
        float r2 = rad * rad;
        while (true)
        {
            if (mouseDown)
            {
                Vector2 coord;
                // When the point cannot be mapped, this frame is skipped and the next frame tries
                // again.
                if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), Input.mousePosition, Camera.main, out coord))
                {
                    print("bad");
                    yield return null;
                    continue;
                }
                              
                if(toolMode==0)
                {
                    transform.localPosition += new Vector3(coord.x - pickedCoord.x, coord.y - pickedCoord.y, 0);
                } else
                { 
                coord += offset;
                int ix = (int)coord.x;
                int iy = (int)coord.y;
                // The square around the brush is clamped to the texture, so with x=10 and rad=30
                // the columns run from 0 to 40.
                int minX = (int)Mathf.Max(0, coord.x - rad);
                int maxX = (int)Mathf.Min(coord.x + rad, width - 1);
                int minY = (int)Mathf.Max(0, coord.y - rad);
                int maxY = (int)Mathf.Min(coord.y + rad, height - 1);
                for (int x = minX; x <= maxX; ++x)
                {
                    for (int y = minY; y <= maxY; ++y)
                    {
                        // This is the squared distance from the brush centre, so only pixels
                        // inside the circle are changed.
                        float cr = Mathf.Pow(ix - x, 2) + Mathf.Pow(iy - y, 2);
                        if (cr <= r2)
                        {
                            if (toolMode == 1) current.SetPixel(x, y, transparentBrush);
                            if (toolMode == 2) current.SetPixel(x, y, origin.GetPixel(x, y));
                        }
                    }
                }
                current.Apply();
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }

    public void OnPointerDown(PointerEventData ped)
    {
        // The grab point is recorded only in move mode, and if that mapping fails the pointer is
        // not marked as down.
        if(toolMode == 0)
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), 
            Input.mousePosition, Camera.main, out pickedCoord))
        {
                print("bad");
                return;
        }
        mouseDown = true;
    }

    public void OnPointerUp(PointerEventData ped)
    {
        mouseDown = false;
    }

    public void ApplayImageToBall()
    {
        // The pivot follows the pan offset, so with width 200 and x=20 its x is (100-20)/200=0.4.
        Vector2 pivot = new Vector2( (width*0.5f - transform.localPosition.x ) / width,  (height*0.5f - transform.localPosition.y) / height);                    
        TortureController.sFace = Sprite.Create(current, new Rect(0, 0, width, height), pivot);
        FindObjectOfType<GlobalButtons>().NextButton(); 
    }

    public void SetTool_Move()
    {
        // The tools array is indexed by mode, so the old button is reset to white before the new
        // one turns yellow.
        tools[toolMode].color = Color.white;
        toolMode = 0; 
        tools[toolMode].color = Color.yellow;
    }

    public void SetTool_Erise()
    {
        tools[toolMode].color = Color.white;
        toolMode = 1;
        tools[toolMode].color = Color.yellow;
    }

    public void SetTool_Full()
    {
        tools[toolMode].color = Color.white;
        toolMode = 2;
        tools[toolMode].color = Color.yellow;
    }
}
