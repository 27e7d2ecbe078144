// Stand-in for the engine's UI graphics: they keep their colour and text and draw nothing.
using System.Collections;

namespace UnityEngine.UI {
	public class MaskableGraphic : MonoBehaviour {
		public Color color = new Color(1, 1, 1, 1);

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) {
			CrossFadeColor(new Color(color.r, color.g, color.b, alpha), duration, ignoreTimeScale, true);
		}

		// The colour, alpha included, reaches the target once duration seconds of loop time have passed.
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) {
			StartCoroutine(Fade(targetColor, duration));
		}

		private IEnumerator Fade(Color targetColor, float duration) {
			yield return new WaitForSeconds(duration);
			color = targetColor;
		}
	}

	public class Text : MaskableGraphic {
		public string text;
	}
}
