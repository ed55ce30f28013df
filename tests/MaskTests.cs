/*
 * Checks that the button's raycast mask accepts taps only over opaque texels of its sprite, maps
 * sliced sprites with fixed borders and a stretched centre, and gives up on an unreadable texture.
 * Each test takes the mask from a started scene after one frame and taps along the row y = 100.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MaskTests : SceneTest
{
    // The example's button is 200 by 100, centred on the screen point (100, 100).
    static RaycastMask Mask()
    {
        Scenes.Start();
        Engine.Frame();
        return Find<RaycastMask>();
    }

    static bool Tap(RaycastMask mask, float x) => mask.IsRaycastLocationValid(new Vector2(x, 100), null);

    [Fact]
    public void TapsCountOnlyOverOpaquePixels()
    {
        var mask = Mask();
        Assert.True(Tap(mask, 50));
        Assert.False(Tap(mask, 150));
    }

    [Fact]
    public void SlicedImagesKeepTheirBordersAndStretchTheCentre()
    {
        var mask = Mask();
        var texture = new Texture2D(50, 25);
        for (int y = 0; y < 25; y++)
        {
            // Only columns 11 and 45 are painted opaque, so every other column should refuse a
            // tap.
            texture.SetPixel(11, y, new Color(1, 1, 1, 1));
            texture.SetPixel(45, y, new Color(1, 1, 1, 1));
        }
        var image = mask.GetComponent<Image>();
        image.type = Image.Type.Sliced;
        image.sprite = new Sprite { texture = texture, textureRect = new Rect(0, 0, 50, 25), border = new Vector4(10, 0, 10, 0) };

        // With the 200-pixel button, the 10-texel borders stay 10 pixels wide and the 30-texel
        // centre spans 180. So x = 195 lands on column 45, x = 20 on column 11 (10 + 10 × 30 / 180
        // ≈ 11.7), and x = 5 on unpainted column 5.
        Assert.True(Tap(mask, 195));
        Assert.True(Tap(mask, 20));
        Assert.False(Tap(mask, 5));
    }

    [Fact]
    public void AnUnreadableTextureLogsRemovesTheMaskAndRefusesTheTap()
    {
        var mask = Mask();
        mask.GetComponent<Image>().sprite.texture.isReadable = false;
        Assert.False(Tap(mask, 50));
        Assert.Contains("Mask texture not readable", printed.ToString());
        // The removal is checked only after a further frame.
        Engine.Frame();
        Assert.Null(mask.gameObject.GetComponent<RaycastMask>());
    }
}
