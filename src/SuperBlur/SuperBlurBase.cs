using UnityEngine;

namespace SuperBlur
{
	public enum RenderMode
	{
		Post,
		UI,
		OnlyUI
	}

	/// <summary>
	/// The settings and the two blur passes that SuperBlur runs on each rendered frame.
	/// </summary>
	public class SuperBlurBase : MonoBehaviour
	{
		protected static class Uniforms
		{
			public static readonly int _BackgroundTexture = Shader.PropertyToID ("_SuperBlurTexture");
		}

		public RenderMode renderMode = RenderMode.Post;
		public int downsample = 1;
		public Material blurMaterial;
		public Material UIMaterial;

		// Horizontal pass into a temporary texture, then the vertical pass into the destination.
		protected void Blur (RenderTexture source, RenderTexture destination)
		{
			RenderTexture temp = RenderTexture.GetTemporary (source.width, source.height, 0, source.format);
			Graphics.Blit (source, temp, blurMaterial, 0);
			Graphics.Blit (temp, destination, blurMaterial, 1);
			RenderTexture.ReleaseTemporary (temp);
		}
	}
}
