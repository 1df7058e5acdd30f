/*
 * Event button that is hidden and cannot be clicked while the device reports no network
 * connection.
 */
using UnityEngine;
using PrineVan.UI;
using PrineVan.Common;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class HintButton : EventButton {

	private Image image;

	protected override void Start()
	{
		base.Start();

		image = GetComponent<Image> ();

		setDisplay ();
	}

	/// <summary>
	/// Checks again every frame, so the button comes back as soon as a connection returns.
	/// </summary>
	void Update()
	{
		setDisplay ();
	}

	private void setDisplay()
	{
		bool isDisable = (Application.internetReachability == NetworkReachability.NotReachable);

		button.interactable = !isDisable;
		image.enabled = !isDisable;
	}
}
