using UnityEngine;

namespace PrineVan.Common
{
    /// <summary>
    /// シングルトンクラス
    /// </summary>

    public class SingletonMonoBehaviour<T> : MonoBehaviour
        where T : MonoBehaviour
    {
        #region member variable
        protected static T instance;
        #endregion


        #region property
        /// <summary>
        /// インスタンス取得
        /// </summary>
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    // A component already in the scene is used first; otherwise a new GameObject
                    // with the type's name is created.
                    instance = (T)FindObjectOfType(typeof(T));

                    if (instance == null)
                    {
                        GameObject go = new GameObject();
                        go.name = typeof(T).Name;
                        instance = go.AddComponent<T>();
                    }
                }
                return instance;
            }
        }
        #endregion


        #region unity standard method

        /// <summary>
        /// 初期化
        /// </summary>
        protected virtual void Awake()
        {
            // A second copy destroys itself, so only the first one survives scene loads. Instance
            // may already point to this one if it was read before Awake ran; it is kept.
            if (instance != null && instance != this)
            {
                // 重複生成した場合は破棄
                Destroy(gameObject);
                return;
            }

            instance = this as T;
            DontDestroyOnLoad(gameObject);
        }

        #endregion
    }
}
