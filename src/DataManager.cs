/*
 * Keeps the sound settings, the item held in each slot, the status of each item and the clear
 * status of each flag in memory, and mirrors them to PlayerPrefs. Awake loads everything; until
 * that has run, the getters return None. Each Save* method changes one entry and writes its key at
 * once, while Save writes every key. Keys are a prefix plus the index, such as Item0 or Flag12,
 * and enum values are stored by name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DataManager : PrineVan.Common.SingletonMonoBehaviour<DataManager> {

	private bool isSeOn;
	public bool IsSeOn {get{return isSeOn;} set{isSeOn = value;}}

	private bool isBgmOn;
	public bool IsBgmOn {get{return isBgmOn;} set{isBgmOn = value;}}

	private List<ItemTypes> belongingItems;
	public List<ItemTypes> BelongingItems {get{return belongingItems;} set{belongingItems = value;}}

	/// <summary>
	/// Indexed by the integer value of an ItemTypes member, not by inventory slot.
	/// </summary>
	private List<ItemStatus> itemStatus;

	private List<LogicStatus> flagStatus;
	public List<LogicStatus> FlagStatus{get{return flagStatus;} set{flagStatus = value;}}


	protected override void Awake () {
		base.Awake ();

		// デフォルト設定
		isSeOn = false;
		isBgmOn = false;

		// 保存されているデータを読み込む
		Load();
	}

	// 所持しているデータの保存
	public void Save()
	{
		PlayerPrefs.SetInt ("IsSeOn",IsSeOn?1:0);
		PlayerPrefs.SetInt ("IsBgmOn",IsBgmOn?1:0);

		for(int i=0; i<ItemManager.MAX_ITEM_NUM; i++){
			saveBelongingItem (i);
		}

		for(int i=0; i<30; i++){
			saveItemStatus (i);
		}

		// アイテムや現在フラグの所持数
		for(int i=0; i<219; i++){
			saveLogicFlagStatus (i);
		}

		PlayerPrefs.Save();
	}

	// 所持しているデータの読み込み
	public void Load()
	{
		// A missing key counts as on, so a first launch starts with sound effects and music
		// enabled.
		IsSeOn = PlayerPrefs.GetInt ("IsSeOn",1) == 1 ? true:false;				// デフォルトはTrue
		IsBgmOn = PlayerPrefs.GetInt ("IsBgmOn",1) == 1 ? true:false;			// デフォルトはTrue

		// 所持アイテムの読み込み
		belongingItems = new List<ItemTypes>();
		for(int i=0; i<ItemManager.MAX_ITEM_NUM; i++){
			string itemName = PlayerPrefs.GetString ("Item"+i, ItemTypes.None.ToString());	// デフォルトなしに設定
			// A stored name that matches no ItemTypes member makes Enum.Parse throw, so renaming
			// enum members affects existing saves.
			belongingItems.Add( (ItemTypes)Enum.Parse (typeof(ItemTypes), itemName) );
		}

		// アイテム周りの状態を読み込み
		itemStatus = new List<ItemStatus>();
		for (int i=0; i<30; i++) {
			string status = PlayerPrefs.GetString ("ItemStatus"+i, ItemStatus.None.ToString());	// デフォルトなしに設定
			itemStatus.Add( (ItemStatus)Enum.Parse (typeof(ItemStatus), status) );
		}


		// フラグ周りの読み込み
		flagStatus = new List<LogicStatus>();
		for (int i=0; i<219; i++) {
			string status = PlayerPrefs.GetString ("Flag"+i, LogicStatus.None.ToString());
			flagStatus.Add( (LogicStatus)Enum.Parse (typeof(LogicStatus), status) );
		}
	}

	// リセット
	public void Reset()
	{
		// 以下をリセット
		// ・アイテム所持情報
		// ・アイテム状態
		// ・フラグON状態

		// ・IsBGM、IseはOFFに戻さない（設定が元に戻って意味がない）

		// アイテム所持情報
		for(int i=0; i<ItemManager.MAX_ITEM_NUM; i++){
			// Writes by index, so Load must already have filled every list to its full length.
			belongingItems[i] = ItemTypes.None;
		}

		// アイテム状態
		for (int i=0; i<30; i++) {
			itemStatus[i] = ItemStatus.None;
		}

		// フラグON状態
		for(int i=0; i<219; i++){
			flagStatus[i] = LogicStatus.None;
		}

		// Writes the cleared values to PlayerPrefs so they are still cleared after a restart.
		Save ();
	}

	public void SaveBelongingItem(int index, ItemTypes type)
	{
		belongingItems[index] = type;
		saveBelongingItem(index);
	}

	public void SaveItemStatus(ItemTypes type, ItemStatus status)
	{
		// The integer value of the item type picks the entry, so it must be below the 30 entries
		// Load creates.
		int index = (int)type;
		itemStatus[index] = status;
		saveItemStatus (index);
	}

	public void SaveFlagStatus(LogicFlags flagType, LogicStatus status)
	{
		// The integer value of the flag picks the entry, so it must be below the 219 entries Load
		// creates.
		int index = (int)flagType;
		flagStatus[index] = status;
		saveLogicFlagStatus (index);
	}

	public ItemStatus GetItemStatus(ItemTypes type)
	{
		ItemStatus status = ItemStatus.None;
		if(itemStatus != null){
			status = itemStatus[(int)type];
		}
		return status;
	}

	public int GetItemIndex(ItemTypes type)
	{
		// Returns the first slot that holds the type, or -1 if none does. Passing ItemTypes.None
		// therefore finds the first empty slot.
		int index = -1;
		if(belongingItems != null){
			for(int i=0; i<belongingItems.Count; i++){
				if(type == belongingItems[i]){
					index = i;
					break;
				}
			}
		}
		return index;
	}

	public LogicStatus GetFlagStatus(LogicFlags flagType)
	{
		LogicStatus status = LogicStatus.None;
		if(flagStatus != null){
			status = flagStatus[(int)flagType];
		}
		return status;
	}	 

	public bool IsClearFlag(LogicFlags flagType)
	{
		return (GetFlagStatus(flagType) == LogicStatus.Clear);
	}


	public bool GotItem(ItemTypes type)
	{
		// True for any status other than None, so an item whose status is Used still counts as
		// got.
		return (GetItemStatus(type) != ItemStatus.None);
	}


	public bool UsedItem(ItemTypes type)
	{
		return (GetItemStatus(type) == ItemStatus.Used);
	}
	


	//----------------------------
	// PlayerPrefs
	//----------------------------
	private void saveBelongingItem(int index)
	{
		PlayerPrefs.SetString ("Item"+index, belongingItems[index].ToString());
		// Each single-entry save calls PlayerPrefs.Save itself, so the loops in Save write to disk
		// once per key.
		PlayerPrefs.Save();
	}

	private void saveItemStatus(int index)
	{
		PlayerPrefs.SetString ("ItemStatus"+index, itemStatus[index].ToString());
		PlayerPrefs.Save();		
	}

	private void saveLogicFlagStatus(int index)
	{
		PlayerPrefs.SetString ("Flag"+index, flagStatus[index].ToString());
		PlayerPrefs.Save();		
	}
}
