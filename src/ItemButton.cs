/*
 * Represents one inventory slot. SetItem shows an item's image and enables the slot only when it
 * holds an item, and SetStatus swaps the background between the enabled and disabled sprites. A
 * click only plays a sound and sends ItemSelected with this object, so selection and zoom are set
 * from outside through SetStatus.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.UI;
using PrineVan.Common;

[RequireComponent(typeof(Image))]
public class ItemButton : BaseButton {

	[SerializeField]
	private Image itemImage;

	[SerializeField]
	private Sprite enableSprite;
	public Sprite EnableSprite{get{return enableSprite;} set{enableSprite = value;}}

	[SerializeField]
	private Sprite disableSprite;
	public Sprite DisableSprite{get{return disableSprite;} set{disableSprite = value;}}

	// アイテム関係
	private ItemTypes type;
	public ItemTypes Type {get{return type;}}

	private Image buttonImage;

	public enum ButtonStatus
	{
		None,
		Selected,
		Zoomed
	}

	private ButtonStatus status;


	// 初回起動時に動く
	protected override void Awake()
	{
		base.Awake ();

		// Cached in Awake rather than Start, so SetStatus already works if it is called before
		// Start runs.
		buttonImage = GetComponent<Image> ();

		//ボタンのステイタスを作る
		status = ButtonStatus.None;
	}


	// オブジェクトが有効になると動く
	protected override void Start()
	{
		// Button.Startを呼び出し
		base.Start ();
	}


	protected override void clickButton()
	{
		// The slot only reports an ItemSelected event; status changes come from whoever handles it.
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play (SoundEffectTypes.Button);
		SingletonMonoBehaviour<EventManager>.Instance.SendEvent((int)GameEventType.ItemSelected, this.gameObject);
	}


	private void setImage(bool selected)
	{
		// スプライトの設定
		Sprite buttonSprite = selected? enableSprite : disableSprite;

		buttonImage.sprite = buttonSprite;
	}



	// 有効なアイテムボタンかどうかを設定
	// アイテムをセットした時にボタンの中身を置き換える
	public void SetItem(ItemTypes pType)
	{
		type = pType;
		// The image is fetched even for an empty slot; it is then hidden below.
		itemImage.sprite = SingletonMonoBehaviour<ItemManager>.Instance.GetItemImage(type);	// 画像を設定

		// アイテムの有無で判定(無効の時はItemTypesの0番なので、その判定でボタンの有効、無効を切り替える)
		bool enable = (type != ItemTypes.None);

		itemImage.enabled = enable;
		button.interactable = enable;

		// リセット（移動後係わるため）
		SetStatus (ButtonStatus.None);
	}



	// 選択されたなどの状態を取得
	public ButtonStatus GetStatus()
	{
		return status;
	}

	// 選択されたなどの状態を設定
	public void SetStatus(ButtonStatus pStatus)
	{
		status = pStatus;

		// 表示の更新
		bool selected = (pStatus != ButtonStatus.None);
		setImage (selected);
	}
}
