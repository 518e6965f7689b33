/*
 * Draws one texture with GUI.DrawTexture at the object's draw position, scaled by scaleMode. The
 * constructor sizes the object to the texture, so the texture must not be null.
 */
using UnityEngine;

namespace UnityGUI{
	public class GuiImage : GuiBase {
		public Texture Image;
		public ScaleMode scaleMode = ScaleMode.ScaleAndCrop;
		public bool alphaBlend = true;
		public float imageAspect;

		public GuiImage(Texture image, float x, float y): base(x, y, image.width, image.height, null, null) {
			Image = image;
		}

		public GuiImage(Texture image, float x, float y,ScaleMode scalemode, bool alphablend, float imageaspect) : this(image,x,y) 
		{
			scaleMode = scalemode;
			alphaBlend = alphablend;
			imageAspect = imageaspect;
		}

		public override void OnDraw()
		{
			if(Show==false) return;
			base.OnDraw();
			GUI.DrawTexture(drawPosition, Image, scaleMode, alphaBlend, imageAspect);
		}
	}
}
