/*
 * Lazily creates one shared instance of a plain class the first time Instance is read, and returns
 * that instance afterwards.
 */
using System;

namespace PrineVan.Common
{
    /// <summary>
    /// シングルトンクラス
    /// </summary>
    public class Singleton<T> where T : class
    {
        #region member variable

        private static T instance;
        #endregion

        #region member method

        /// <summary>
        /// インスタンス取得
        /// </summary>
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    Type type = typeof(T);
                    // Passing true lets Activator use a non-public parameterless constructor, such
                    // as the private one in ButtonManager.
                    instance = Activator.CreateInstance(type, true) as T;
                }
                return instance;
            }
        }

        #endregion
    }
}
