/*
 * Changes the colour, or only the alpha, of a UI graphic on the Target. The change is either
 * instant or a cross-fade over Duration seconds, and Duration is also the reported completion
 * time.
 */
using InteractionSystem.Actions;
using UnityEngine;
using UnityEngine.UI;

public class ActionSetUIColor : Action {
	public Color TheColor;
	
	private MaskableGraphic uiElem;
	
	public MaskableGraphic UIElem {
		get {
			// The graphic is looked up once and cached; Start throws if the Target has none.
			if(!uiElem) {
				uiElem = Target.GetComponent<MaskableGraphic>();	
			}
			return uiElem;	
		}
	}
	
	[Range(0, 1)]
	public float Alpha;
	
	[Range(0, 60)]
	public float Duration;
	public bool AlphaOnly = true;
	public bool IgnoreTimeScale = true;
	
	private void Start() {
		if(!UIElem) {
			throw new UnityException("You need to attach a Target with a MaskableGraphic Component i.e. a Text or Image.");	
		}
	}
	
	protected override float TimeToComplete {
		get {
			return Duration;
		}
	}
	
	protected override void DoActionImpl(GameObject go) {
		var orgColor = UIElem.color;
		
		if(Duration > 0) {
			if(AlphaOnly) {
				UIElem.CrossFadeAlpha(Alpha, Duration, IgnoreTimeScale);	
			} else {
				UIElem.CrossFadeColor(TheColor, Duration, IgnoreTimeScale, true);
			}	
		} else {
			if(AlphaOnly) {
				// Keeps the current RGB and swaps in Alpha.
				UIElem.color = new Color(orgColor.r, orgColor.g, orgColor.b, Alpha);
			} else {
				UIElem.color = TheColor;
			}	
		}
	}
}
