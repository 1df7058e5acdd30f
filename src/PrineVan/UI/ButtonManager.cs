/*
 * Holds every registered UI Button together with one shared touch flag. Setting IsTouchEnabled
 * stores the flag and copies it to each button's enabled state. AddButton applies the current flag
 * to a button as it joins, so buttons that start later match the others.
 */
using UnityEngine;
using UnityEngine.UI;
using PrineVan.Common;
using System.Collections.Generic;

namespace PrineVan.UI
{
    public class ButtonManager : Singleton<ButtonManager>
    {
        #region private filed
        List<Button> buttons;
        #endregion

        #region public field

        private bool isTouchEnabled;
        /// <summary>
        /// ボタン処理を許可するかどうか。
        /// </summary>
        /// <value><c>true</c> 許可する; otherwise, <c>false</c>.</value>
        public bool IsTouchEnabled
        {
            get
            {
                return isTouchEnabled;
            }

            set
            {
                isTouchEnabled = value;
                // buttonの入力の有効・無効を切り替える
                foreach (Button button in buttons)
                {
                    // Toggling enabled on the Button component stops it reacting to clicks without
                    // hiding its GameObject.
                    button.enabled = isTouchEnabled;
                }
            }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Private so that the instance comes from Singleton&lt;ButtonManager&gt;.Instance, which
        /// reaches this constructor through Activator. Touch starts enabled.
        /// </summary>
        private ButtonManager()
        {
            isTouchEnabled = true;
            buttons = new List<Button>();
        }
        #endregion

        /// <summary>
        /// ボタンを追加する
        /// </summary>
        /// <param name="button">Button.</param>
        public void AddButton(Button button)
        {
            button.enabled = isTouchEnabled;
            buttons.Add(button);
        }

        /// <summary>
        /// ボタンを削除する
        /// </summary>
        /// <param name="button">Button.</param>
        public void RemoveButton(Button button)
        {
            // Removing a button that is not in the list does nothing.
            buttons.Remove(button);
        }
    }
}
