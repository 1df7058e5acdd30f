/*
 * Base for UI buttons that share one global touch lock. Each button registers its Button with the
 * ButtonManager singleton in Start and unregisters it in OnDestroy. OnClickButton runs clickButton
 * only while touch is enabled, turning every registered button off for the duration. Afterwards it
 * turns them back on, unless a subclass set autoRenable to false, in which case something else has
 * to set IsTouchEnabled again.
 */
using PrineVan.Common;
using UnityEngine;
using UnityEngine.UI;

namespace PrineVan.UI
{
    [RequireComponent(typeof(Button))]
    public abstract class BaseButton : MonoBehaviour
    {
        #region member variable

        protected bool autoRenable;

        protected Button button;

        #endregion

        #region private method

        protected abstract void clickButton();

        #endregion

        protected virtual void Awake()
        {
            autoRenable = true;

            button = GetComponent<Button>();
        }

        protected virtual void Start()
        {
            Singleton<ButtonManager>.Instance.AddButton(button);
        }

        protected virtual void OnDestroy()
        {
            Singleton<ButtonManager>.Instance.RemoveButton(button);
        }

        public virtual void OnClickButton()
        {
            // Clicks that arrive while the lock is off are dropped and are not queued.
            if (Singleton<ButtonManager>.Instance.IsTouchEnabled)
            {
                Singleton<ButtonManager>.Instance.IsTouchEnabled = false;

                clickButton();

                if (autoRenable)
                {
                    // Inputを再度有効にする
                    Singleton<ButtonManager>.Instance.IsTouchEnabled = true;
                }

            }
        }

    }
}
