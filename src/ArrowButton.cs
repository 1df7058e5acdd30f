/*
 * Event button that also exposes a configured direction, and whose clickability follows the
 * ArrowOn and ArrowOff game events.
 */
using UnityEngine;
using PrineVan.Common;
using PrineVan.UI;

public class ArrowButton : EventButton {

	[SerializeField]
	private Directions arrowDirection;
	public Directions ArrowDirection{get{return arrowDirection;}}

	public enum Directions{
		Left,
		Right,
		Down,
	}

	protected override void Start()
	{
		base.Start();

		// Buttonの制御
		SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.ArrowOn, (go) =>{
			// Whichever of ArrowOn or ArrowOff arrived last decides whether the button accepts
			// clicks.
			button.interactable = true;
		});

		SingletonMonoBehaviour<EventManager>.Instance.AddListener((int)GameEventType.ArrowOff, (go) =>{
			button.interactable = false;
		});
	}
}
