using System.Collections.Generic;
using PrineVan.Common;
using PrineVan.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The event manager and the touch lock that every button shares; the managers' singleton.
/// </summary>
public class FrameworkTests : GameTest {
	[Fact]
	public void ListenersAreAddedOnceRemovedAndCalledInOrder() {
		var calls = new List<string>();
		EventDelegate first = go => calls.Add("first");
		EventDelegate second = go => calls.Add("second");
		EventManager.Instance.AddListener(1, first);
		EventManager.Instance.AddListener(1, second);
		EventManager.Instance.AddListener(1, first);

		EventManager.Instance.SendEvent(1, null);
		Assert.Equal(new[] { "first", "second" }, calls);

		EventManager.Instance.RemoveListener(1, first);
		EventManager.Instance.RemoveListener(2, first);
		EventManager.Instance.SendEvent(1, null);
		EventManager.Instance.SendEvent(2, null);
		Assert.Equal(new[] { "first", "second", "second" }, calls);
	}

	[Fact]
	public void EveryButtonIsOffWhileATapIsHandledAndANewButtonTakesTheCurrentState() {
		Load();
		var soundDuringTap = true;
		EventManager.Instance.AddListener((int)GameEventType.Start, go => soundDuringTap = scene["Sound"].GetComponent<Button>().enabled);
		Tap("Start");
		Assert.False(soundDuringTap);
		Assert.True(scene["Sound"].GetComponent<Button>().enabled);

		Tap("Return");
		Singleton<ButtonManager>.Instance.IsTouchEnabled = false;
		Assert.False(scene["Start"].GetComponent<Button>().enabled);
		scene["Start"].GetComponent<StartButton>().OnClickButton();
		Assert.False(Shown("ResetDialog"));
		var late = Button<EventButton>("Late");
		Assert.False(late.GetComponent<Button>().enabled);

		Singleton<ButtonManager>.Instance.IsTouchEnabled = true;
		Assert.True(late.GetComponent<Button>().enabled);
	}

	private class ReadsTheEventManagerInAwake : MonoBehaviour {
		private void Awake() {
			EventManager.Instance.AddListener(1, go => { });
		}
	}

	[Fact]
	public void AManagerReadBeforeItsOwnAwakeIsKept() {
		var root = new GameObject("Scene");
		root.SetActive(false);
		new GameObject("Reader") { transform = { parent = root.transform } }.AddComponent<ReadsTheEventManagerInAwake>();
		var manager = new GameObject("EventManager") { transform = { parent = root.transform } }.AddComponent<EventManager>();

		root.SetActive(true);

		Assert.Same(manager, EventManager.Instance);
		Assert.True(manager.gameObject.activeInHierarchy);
	}
}
