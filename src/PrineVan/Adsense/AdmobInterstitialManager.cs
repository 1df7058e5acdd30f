/*
 * Keeps one AdMob interstitial loaded and shows it on every fifth return from the background.
 * requestInterstitial creates the InterstitialAd lazily, attaches the close and failure handlers,
 * and starts a load. A failure clears isShown so Update retries after RetryPeriod seconds. A close
 * destroys the shown ad, drops the reference and requests a new one, so each display uses a fresh
 * instance. OnApplicationPause keeps the resume count in PlayerPrefs, so it carries across
 * sessions, and calls Display at the threshold.
 */
using UnityEngine;
using GoogleMobileAds.Api;


namespace PrineVan.Adsense
{
    /// <summary>
    /// インタースティシャル広告クラス
    /// </summary>
    public class AdmobInterstitialManager : PrineVan.Common.SingletonMonoBehaviour<AdmobInterstitialManager>
    {

        #region member variable

        /// <summary>
        /// Seconds between a load failure and the next load request.
        /// </summary>
        private const float RetryPeriod = 5;
        /// <summary>
        /// Resumes per display attempt. With a stored count of 3, a resume makes 4 and saves it;
        /// the next resume makes 5, which resets the count to 0 and calls Display.
        /// </summary>
        private const int RotateCount = 5;

        [SerializeField]
        private string iosInterstitialUnitId;
        [SerializeField]
        private string androidInterstitialUnitId;
        /// <summary>
        /// Null before the first request, and again briefly inside the close handler between
        /// Destroy and the new request.
        /// </summary>
        private InterstitialAd interstitialView;
        private bool isShown;
        private float elapsedTime;

        #endregion


        #region property

        public string IosInterstitialUnitId
        {
            get { return iosInterstitialUnitId; }
        }
        public string AndroidInterstitialUnitId
        {
            get { return androidInterstitialUnitId; }
        }

        #endregion


        #region unity standard method

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            // インスタンスを初期化
            interstitialView = null;

            // 表示状態初期化
            isShown = true;

            // 経過時間初期化
            elapsedTime = 0;
        }

        /// <summary>
        /// 起動
        /// </summary>
        private void Start()
        {
            // インタースティシャル広告リクエスト
            requestInterstitial();
        }

        /// <summary>
        /// 毎フレーム更新
        /// </summary>
        private void Update()
        {
            // Only a failed load clears isShown, so this countdown runs only until the next retry.
            if (isShown == false)
            {
                elapsedTime += Time.deltaTime;
                if (elapsedTime >= RetryPeriod)
                {
                    // 表示状態更新
                    isShown = true;

                    // 経過時間初期化
                    elapsedTime = 0;

                    // インタースティシャル広告リクエスト
                    requestInterstitial();
                }
            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        private void OnDestroy()
        {
            // インタースティシャル広告破棄
            if (interstitialView != null)
            {
                interstitialView.Destroy();
            }
        }

        /// <summary>
        /// ポーズ状態変更
        /// </summary>
        /// <param name="pauseStatus"></param>
        void OnApplicationPause(bool pauseStatus)
        {
            // Only resuming (pauseStatus false) counts; moving to the background changes nothing.
            // The count is reset to 0 at the threshold whether or not Display finds a loaded ad to
            // show.
            if (pauseStatus == false)
            {
                // インタースティシャル広告カットイン回数取得
                int count = PlayerPrefs.GetInt("Admob.CutinCount", 0);

                // インタースティシャル広告カットイン回数加算
                count++;

                // 指定回数目
                if (count >= RotateCount)
                {
                    // インタースティシャル広告カットイン回数初期化
                    count = 0;

                    // インタースティシャル広告表示
                    this.Display();
                }

                // インタースティシャル広告カットイン回数保存
                PlayerPrefs.SetInt("Admob.CutinCount", count);
            }
        }

        #endregion


        #region private method

        /// <summary>
        /// インタースティシャル広告リクエスト
        /// </summary>
        private void requestInterstitial()
        {
            // インスタンスが未生成であればインスタンス生成
            if (interstitialView == null)
            {
                string adUnitId = androidInterstitialUnitId;
                Debug.Log(adUnitId);

                // インスタンス生成
                interstitialView = new InterstitialAd(adUnitId);

                // 広告受信失敗、閉じる時のコールバック
                interstitialView.OnAdClosed += HandleOnAdClosed;
                // A failure only arms the retry timer. The same InterstitialAd instance is
                // reloaded on retry rather than replaced.
                interstitialView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
            }

            // リクエスト生成
            AdRequest request = new AdRequest.Builder().Build();

            // インタースティシャル広告リクエスト
            interstitialView.LoadAd(request);
        }

        /// <summary>
        /// 閉じたとき
        /// </summary>
        public void HandleOnAdClosed(object sender, System.EventArgs args)
        {
            // インタースティシャル広告破棄
            interstitialView.Destroy();

            // インスタンス初期化
            interstitialView = null;

            // インタースティシャル広告リクエスト
            requestInterstitial();
        }

        /// <summary>
        /// 広告受信失敗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            // 表示状態更新
            isShown = false;
        }

        /// <summary>
        /// インタースティシャル広告表示
        /// </summary>
        public void Display()
        {
            // ロード完了チェック
            if (interstitialView != null && interstitialView.IsLoaded())
            {
                // インタースティシャル広告表示
                interstitialView.Show();
            }
        }

        #endregion

    }

}
