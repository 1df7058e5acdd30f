/*
 * Runs the inherited rotation check only once the MatchOnFire item is recorded as Used. Before
 * that, a click only plays the input sound.
 */
using UnityEngine;
using PrineVan.Common;
using PrineVan.UI;

public class Room05_03_01_Button : RoundLogicCheckButton {

	protected override void clickButton()
	{
		// クリア済み（アイテムを使用済み）の場合のみできる
		if(SingletonMonoBehaviour<DataManager>.Instance.UsedItem(ItemTypes.MatchOnFire) == true){
			base.clickButton();
		}else{
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play (SoundEffectTypes.Input);
		}
	}
}
