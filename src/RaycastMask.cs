/*
 * Limits UI clicks on an Image to the sprite's visible pixels. The canvas calls
 * IsRaycastLocationValid for each hit test, and the method maps the screen point into the sprite's
 * texture and accepts it only where alpha is above zero. Start caches the Image, while the sprite
 * is read again on every test, so sprite changes are followed.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(Image))]
public class RaycastMask : MonoBehaviour, ICanvasRaycastFilter
{
    Image _image;
    Sprite _sprite;
    
    void Start()
    {
        _image = GetComponent<Image>();
    }

    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        _sprite = _image.sprite;

        var t = (RectTransform)transform;
        Vector2 localPos;
        // localPos is measured from the pivot. Adding pivot times size below turns it into an
        // offset from the bottom-left corner: with a width of 200 and a pivot of 0.5, -100 becomes
        // 0.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(t, screenPoint, eventCamera, out localPos);

        // Convert the localPos to the texture space
        var localPos2 = new Vector2(localPos.x + t.pivot.x * t.rect.width, localPos.y + t.pivot.y * t.rect.height);

        var r = _sprite.textureRect;
        var rectTransformRect = t.rect;

        int x = 0, y = 0;
        // Logic for cutting off the rect of the texture according to the different Image Types
        switch (_image.type)
        {
            case Image.Type.Sliced:   // This assumes all borders are righ in the rect, not in the texture
                {
                    // Sprite.border holds left, bottom, right and top in x, y, z and w. Points
                    // inside a border map one to one onto the texture edge, while the middle band
                    // of the rect maps proportionally onto the middle band of the texture.
                    var border = _sprite.border;

                    if (localPos2.x < border.x)
                        x = Mathf.FloorToInt(r.x + localPos2.x);
                    else if (localPos2.x > rectTransformRect.width - border.z)
                        x = Mathf.FloorToInt(r.x + r.width - (rectTransformRect.width - localPos2.x));
                    else
                        x = Mathf.FloorToInt(r.x + border.x + (localPos2.x - border.x) / (rectTransformRect.width - border.x - border.z) * (r.width - border.x - border.z));

                    if (localPos2.y < border.y)
                        y = Mathf.FloorToInt(r.y + localPos2.y);
                    else if (localPos2.y > rectTransformRect.height - border.w)
                        y = Mathf.FloorToInt(r.y + r.height - (rectTransformRect.height - localPos2.y));
                    else
                        y = Mathf.FloorToInt(r.y + border.y + (localPos2.y - border.y) / (rectTransformRect.height - border.y - border.w) * (r.height - border.y - border.w));

                }
                break;
            case Image.Type.Simple:
            default:
                {
                    // Scales the whole rect onto the texture rect: a 200-wide rect over a 100-wide
                    // texture rect at x 0 maps local x 50 to pixel 25.
                    x = Mathf.FloorToInt(r.x + (r.width * localPos2.x) / rectTransformRect.width);
                    y = Mathf.FloorToInt(r.y + (r.height * localPos2.y) / rectTransformRect.height);
                }
                break;
        }

        // GetPixel throws when the texture is not readable. The component then destroys itself and
        // returns false for this call, and once it is gone the Image takes raycasts over its whole
        // rect.
        try
        {
            var color = _sprite.texture.GetPixel(x, y);
            return color.a > 0;
        }
        catch (UnityException)
        {
            Debug.LogError("Mask texture not readable, set your sprite to Texture Type 'Advanced' and check 'Read/Write Enabled'");
            Destroy(this);
            return false;
        }
    }
}
