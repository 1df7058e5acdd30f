/*
 * Loads a bottom-anchored AdMob banner when the singleton starts, and keeps retrying after load
 * failures. The failure callback clears isShown. While isShown is false, Update adds up frame
 * time, and once RetryPeriod seconds have passed it sets isShown again, zeroes the timer and calls
 * requestBanner. On later calls requestBanner reuses the existing BannerView and only issues a new
 * load request. The single BannerView is created lazily on the first request and destroyed with
 * this object.
 */
using UnityEngine;
using GoogleMobileAds.Api;


namespace PrineVan.Adsense
{
    /// <summary>
    /// バナー広告クラス
    /// </summary>
    public class AdmobBannerManager : PrineVan.Common.SingletonMonoBehaviour<AdmobBannerManager>
    {
        #region member variable

        /// <summary>
        /// Seconds to wait after a failed load before requesting again. With frames of about 0.016
        /// s, the retry fires on the frame where the running sum first reaches 5.
        /// </summary>
        private const float RetryPeriod = 5;

        [SerializeField]
        private string iosBannerUnitId;
        [SerializeField]
        private string androidBannerUnitId;
        private BannerView bannerView;
        /// <summary>
        /// False only between a load failure and the next retry. It gates the Update countdown and
        /// does not reflect whether the banner is actually on screen.
        /// </summary>
        private bool isShown;
        private float elapsedTime;

        #endregion


        #region property

        public string IosBannerUnitId
        {
            get { return iosBannerUnitId; }
        }
        public string AndroidBannerUnitId
        {
            get { return androidBannerUnitId; }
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
            bannerView = null;

            // 表示状態初期化
            isShown = true;

            // 経過時間初期化
            elapsedTime = 0;
        }

        /// <summary>
        /// 起動
        /// </summary>
        void Start()
        {
            // バナー広告表示
            requestBanner();
        }

        /// <summary>
        /// 毎フレーム更新
        /// </summary>
        void Update()
        {
            if (isShown == false)
            {
                // Time.deltaTime is scaled time, so a time scale of zero also pauses the retry
                // countdown.
                elapsedTime += Time.deltaTime;
                // The timer is zeroed when the retry fires, so each new failure starts a fresh
                // full wait rather than reusing leftover time.
                if (elapsedTime >= RetryPeriod)
                {
                    // 表示状態更新
                    isShown = true;

                    // 経過時間初期化
                    elapsedTime = 0;

                    // バナー広告表示
                    requestBanner();
                }
            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        void OnDestroy()
        {
            // バナー広告破棄
            if (bannerView != null)
            {
                // Releases the native banner. The reference is left as is because the component
                // itself is going away.
                bannerView.Destroy();
            }
        }

        #endregion


        #region private method

        /// <summary>
        /// バナー広告
        /// </summary>
        private void requestBanner()
        {
            // インスタンスが未生成であればインスタンス生成
            if (bannerView == null)
            {
                string adUnitId = androidBannerUnitId;
                Debug.Log(adUnitId);

                // インスタンス生成
                bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

                // 広告受信失敗コールバック
                bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
            }

            // リクエスト生成
            AdRequest request = new AdRequest.Builder().Build();

            // バナー広告リクエスト
            bannerView.LoadAd(request);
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
        #endregion
    }

}
