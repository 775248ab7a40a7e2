/*
 * Checks the SuperBlur camera effect through the stub engine. Each test resets the engine, puts
 * the effect on a camera object, runs one frame and reads the screen image and the texture the UI
 * material holds under "_SuperBlurTexture". Test parallelization is turned off for the whole
 * assembly because every test drives the one static Engine.
 */
using System.Collections.Generic;
using SuperBlur;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BlurTests
{
    static readonly int Background = Shader.PropertyToID("_SuperBlurTexture");

    // Job 24: each frame the camera's SuperBlur downsamples and blurs the frame by its render mode.
    [Theory]
    [InlineData(SuperBlur.RenderMode.UI)]
    [InlineData(SuperBlur.RenderMode.Post)]
    [InlineData(SuperBlur.RenderMode.OnlyUI)]
    public void A_camera_frame_blurs_by_render_mode(SuperBlur.RenderMode mode)
    {
        Engine.Reset();
        var ui = new Material("UI");
        var camera = new GameObject("Main Camera", typeof(Camera));
        var blur = camera.AddComponent<SuperBlur.SuperBlur>();
        blur.renderMode = mode;
        blur.downsample = 1;
        blur.blurMaterial = new Material("Blur");
        blur.UIMaterial = ui;

        // One frame at 1/60 s is enough for the effect to write both the screen and the material
        // texture.
        Engine.Step(1 / 60f);

        const string blurred = "frame 1 | Blur pass 0 | Blur pass 1";
        var background = (RenderTexture)ui.GetTexture(Background);
        var expectedScreen = new Dictionary<SuperBlur.RenderMode, string>
        {
            [SuperBlur.RenderMode.UI] = "frame 1",
            [SuperBlur.RenderMode.Post] = blurred,
            [SuperBlur.RenderMode.OnlyUI] = "",
        };
        // UI mode leaves the plain frame on screen and hands the blurred one to the material. Post
        // blurs the screen itself and sets no texture. OnlyUI leaves the screen empty.
        Assert.Equal(expectedScreen[mode], Engine.ScreenImage.content);
        if (mode == SuperBlur.RenderMode.Post)
            Assert.Null(background);
        else
        {
            Assert.Equal(blurred, background.content);
            Assert.Equal((640, 360), (background.width, background.height));
        }
    }

    [Fact]
    public void Without_materials_nothing_is_drawn()
    {
        Engine.Reset();
        var camera = new GameObject("Main Camera", typeof(Camera));
        camera.AddComponent<SuperBlur.SuperBlur>();
        Engine.Step(1 / 60f);
        // With neither blurMaterial nor UIMaterial set, the frame leaves the screen empty.
        Assert.Equal("", Engine.ScreenImage.content);
    }
}
