/*
 * Shows one view whose Image sprite and buttons follow three saved progress checks: rope cut,
 * panel order solved, and middle key taken. Start subscribes to the item-taken, item-used and
 * panel-set events. OnEnable and each handler funnel into changeScreen, which reads DataManager
 * and rebuilds the whole view from scratch. Using the knife saves the rope flag first, shows the
 * cut-rope sprite for half a second, then redraws. While the rope is cut but the panel order is
 * unsolved, each of three slots shows one fruit image chosen by its own flag.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;
using System.Collections;

public class Room04_02_01_Manager : MonoBehaviour
{

		[SerializeField] protected Sprite defaultImage;
		[SerializeField] protected Sprite ropeOffImage;
		[SerializeField] protected Sprite logicImage;
		[SerializeField] protected Sprite itemOnImage;
		[SerializeField] protected Sprite itemOffImage;
		[SerializeField] protected GameObject[] pumpkinImages;
		[SerializeField] protected GameObject[] grapeImages;
		[SerializeField] protected GameObject[] marronImages;
		[SerializeField] protected GameObject[] panelButtons;
		[SerializeField] protected GameObject usedKnifeButton;
		[SerializeField] protected GameObject getKeyButton;

		/// <summary>
		/// Start this instance.
		/// </summary>
		protected virtual void Start ()
		{
				// listen to game events

				//	Item
				SingletonMonoBehaviour<EventManager>.Instance.AddListener ((int)GameEventType.GetItemArea, new EventDelegate (getItem));
				//	Used Item
				SingletonMonoBehaviour<EventManager>.Instance.AddListener ((int)GameEventType.UsedItemArea, new EventDelegate (usedItem));
				//	Panel
				SingletonMonoBehaviour<EventManager>.Instance.AddListener ((int)GameEventType.BoxSetPanel, new EventDelegate (setPanelInBox));
		}

		/// <summary>
		/// Raises the enable event.
		/// </summary>
		void OnEnable ()
		{
				changeScreen ();
		}
		//	 get item
		void getItem (GameObject go)
		{
				ItemArea item = go.GetComponent<ItemArea> ();
				// Handlers stay subscribed while the view is hidden, so a hidden view skips the
				// redraw. OnEnable redraws it when the view returns.
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.MiddleKey) {
						changeScreen ();
				}
		}
		//	used item
		void usedItem (GameObject go)
		{
				ItemUsedArea item = go.GetComponent<ItemUsedArea> ();
				// change image
				if (this.gameObject.activeInHierarchy && item.Item == ItemTypes.Knife) {
						// The flag is saved before the coroutine starts, so the changeScreen call
						// after the wait already sees the rope as cut and picks logicImage instead
						// of defaultImage.
						DataManager.Instance.SaveFlagStatus (LogicFlags.CutRopeInHouseBox, LogicStatus.Clear);
						StartCoroutine (animeCutRope ());
				}
		}
		//	コルーチン:Wait Button
		private IEnumerator animeCutRope ()
		{
				// Hiding the knife button for the half second keeps it from being pressed again
				// while the cut-rope sprite shows.
				usedKnifeButton.SetActive (false); 
				Image screenImage = GetComponent<Image> ();
				screenImage.sprite = ropeOffImage;
				yield return new WaitForSeconds (0.5f);
				changeScreen ();
		}
		//	setting panel
		void setPanelInBox (GameObject go)
		{
				changeScreen ();
		}
		/// <summary>
		/// Changes the screen.
		/// </summary>
		void changeScreen ()
		{
				Sprite image = defaultImage;
				bool isClearCut = DataManager.Instance.IsClearFlag (LogicFlags.CutRopeInHouseBox);
				bool isClearPanel = DataManager.Instance.IsClearFlag (LogicFlags.CorrectPanelOrder);
				// A solved panel order outranks a cut rope. For example, with both flags clear and
				// the key not taken, the result is itemOnImage, not logicImage.
				if (isClearPanel) {
						bool isClear = DataManager.Instance.GotItem (ItemTypes.MiddleKey);
						image = isClear ? itemOffImage : itemOnImage;
				} else if (isClearCut) {
						image = logicImage;
				}

				Image screenImage = this.GetComponent<Image> ();
				screenImage.sprite = image;
				//	item button
				usedKnifeButton.SetActive (image == defaultImage);
				getKeyButton.SetActive (image == itemOnImage);

				//	initialize
				foreach (GameObject go in grapeImages) {
						go.SetActive (false);
				}

				foreach (GameObject go in marronImages) {
						go.SetActive (false);
				}

				foreach (GameObject go in pumpkinImages) {
						go.SetActive (false);
				}

				//	setting button
				foreach (GameObject go in panelButtons) {
						go.SetActive (image == logicImage);
				}
				// Slot indices 0, 1 and 2 map to the left, center and right flags, so each image
				// array needs at least three entries.
				if (image == logicImage) {
						LogicStatus status;
						//	panel1
						status = DataManager.Instance.GetFlagStatus (LogicFlags.SetPanelLeft);
						setPanel (0, status);
						//	panel2
						status = DataManager.Instance.GetFlagStatus (LogicFlags.SetPanelCenter);
						setPanel (1, status);
						//	panel3
						status = DataManager.Instance.GetFlagStatus (LogicFlags.SetPanelRight);
						setPanel (2, status);

				}
		}
		//	setting panel status
		private void setPanel (int index, LogicStatus status)
		{
				// A status other than the three listed leaves the slot empty, because every image
				// was already hidden.
				switch (status) {
				case LogicStatus.OriginalStatus:
						marronImages [index].SetActive (true);
						break;
				case LogicStatus.Grape:
						grapeImages [index].SetActive (true);
						break;
				case LogicStatus.Pumpkin:
						pumpkinImages [index].SetActive (true);
						break;
				default:
						break;
				}
		}
}
