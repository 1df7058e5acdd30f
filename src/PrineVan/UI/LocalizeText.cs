/*
 * Once at Start, replaces the sibling Text's content with the inspector-set Japanese string when
 * the device language is Japanese. For any other language the text authored on the component
 * stays.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PrineVan.UI
{
    [RequireComponent(typeof(Text))]
    public class LocalizeText : MonoBehaviour
    {

        #region member variable

        [SerializeField, Multiline(2)]
        private string japaneseMessage;

        #endregion

        #region unity method

        /// <summary>
        /// 処理を動かす時に1度通る
        /// </summary>
        void Start()
        {
            // 再生言語が日本語なら
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                // テキストの内容を置き換える
                this.GetComponent<Text>().text = this.japaneseMessage;
            }
        }

        #endregion
    }
}
