/*
 * Acts as a camera image effect. Each frame is shrunk into a temporary texture and blurred by the
 * inherited Blur. In Post mode the blur is written to the screen; in UI and OnlyUI modes it is
 * handed to the UI material as its background texture.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace SuperBlur
{
	[RequireComponent (typeof(Camera))]
	[AddComponentMenu ("Effects/Super Blur")]
	public class SuperBlur : SuperBlurBase
	{
		private void OnRenderImage (RenderTexture source, RenderTexture destination)
		{
			if (blurMaterial == null || UIMaterial == null)
			{
				return;
			}

			//Resamples the image and add the blur
			int rtW = source.width >> downsample;
			int rtH = source.height >> downsample;

			RenderTexture buffer = RenderTexture.GetTemporary (rtW, rtH, 0, source.format);
			Graphics.Blit (source, buffer);

			if (renderMode == RenderMode.Post)
				Blur (buffer, destination);
			else if (renderMode == RenderMode.UI)
			{
				Blur (buffer, buffer);
				UIMaterial.SetTexture (Uniforms._BackgroundTexture, buffer);
				Graphics.Blit (source, destination);
			} else if (renderMode == RenderMode.OnlyUI)
			{
				Blur (buffer, buffer);
				UIMaterial.SetTexture (Uniforms._BackgroundTexture, buffer);
			}

			RenderTexture.ReleaseTemporary (buffer);
		}
	}
}
