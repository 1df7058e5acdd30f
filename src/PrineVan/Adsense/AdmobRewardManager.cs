using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

namespace PrineVan.Adsense
{
    /// <summary>
    /// 動画リワード広告クラス
    /// </summary>
    public class AdmobRewardManager : PrineVan.Common.SingletonMonoBehaviour<AdmobRewardManager>
    {
        #region member variable

        /// <summary>
        /// Unity Ads is tried first and the AdMob reward video is the fallback; the callback gets
        /// true only when a reward is earned.
        /// </summary>
        [SerializeField]
        private string iosRewardUnitId;
        [SerializeField]
        private string androidRewardUnitId;
        private RewardBasedVideoAd rewardAd;
        private string rewardId;

        // 視聴結果通知用デリゲート
        public delegate void OnComplete(bool rewarded);
        private OnComplete onComplete;

        #endregion


        #region property

        public string IosRewardUnitId
        {
            get { return iosRewardUnitId; }
        }
        public string AndroidRewardUnitId
        {
            get { return androidRewardUnitId; }
        }

        #endregion


        #region unity method

        /// <summary>
        /// 起動
        /// </summary>
        void Start()
        {
            // 動画リワード広告リクエスト
            requestReward();
        }

        #endregion


        #region private method

        /// <summary>
        /// 動画リワード広告のリクエスト
        /// </summary>
        private void requestReward()
        {
            // 広告ユニット ID
            rewardId = androidRewardUnitId;

            // 動画リワード広告のインスタンスを取得
            rewardAd = RewardBasedVideoAd.Instance;

            // 動画リワード広告をリクエスト
            rewardAd.OnAdRewarded -= OnAdRewarded;
            // Handlers are removed before being added, because requestReward runs again after
            // every close and the shared RewardBasedVideoAd instance would otherwise gather
            // duplicate handlers.
            rewardAd.OnAdClosed -= OnAdClosed;
            rewardAd.OnAdFailedToLoad -= OnAdFailedToLoad;
            rewardAd.OnAdRewarded += OnAdRewarded;
            rewardAd.OnAdClosed += OnAdClosed;
            rewardAd.OnAdFailedToLoad += OnAdFailedToLoad;
            AdRequest request = new AdRequest.Builder().Build();

            // インスタンスを用いて動画広告をロード
            rewardAd.LoadAd(request, rewardId);
        }

        /// <summary>
        /// 動画リワード広告が閉じる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnAdClosed(object sender, System.EventArgs args)
        {
            // 報酬獲得前に閉じたら報酬なしを通知
            if (onComplete != null)
            {
                onComplete(false);
                onComplete = null;
            }

            // 動画リワード広告のリクエスト
            requestReward();
        }

        /// <summary>
        /// 動画リワード広告報酬獲得
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnAdRewarded(object sender, Reward args)
        {
            // AdMob callbacks can come before any Display call, while onComplete is still null.
            // It is cleared once answered, so the close and a later reload failure answer no more.
            if (onComplete != null)
            {
                onComplete(true);
                onComplete = null;
            }
        }

        /// <summary>
        /// 動画リワード広告読み込み失敗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnAdFailedToLoad(object sender, System.EventArgs args)
        {
            if (onComplete != null)
            {
                onComplete(false);
            }
        }

        #endregion


        #region public method

        /// <summary>
        /// 動画リワード広告の呼出
        /// </summary>
        public void Display(OnComplete callback)
        {
            // 通知用デリゲート登録
            onComplete = callback;

            // 動画広告ロードチェック
            if (Advertisement.IsReady("rewardedVideo"))
            {
                // ユニティ広告
                ShowOptions options = new ShowOptions();
                options.resultCallback = this.HandleShowResult;
                Advertisement.Show("rewardedVideo", options);
            }
            // 動画リワード広告のロードチェックとロード済みで表示
            else if (rewardAd != null && rewardAd.IsLoaded())
            {
                // admob広告
                rewardAd.Show();
            }
            else
            {
                // No null check here, so Display must be given a non-null callback.
                onComplete(false);
            }
        }

        /// <summary>
        /// ユニティ広告の終了通知コールバック関数
        /// </summary>
        /// <param name="result">視聴結果</param>
        private void HandleShowResult(ShowResult result)
        {
            // Unity Ads results call onComplete without a null check, so the callback set in
            // Display is required.
            switch (result)
            {
                // 視聴完了したら
                case ShowResult.Finished:
                    // 報酬付与を通知
                    onComplete(true);
                    break;
                // 視聴スキップしたら
                case ShowResult.Skipped:
                    // 報酬なしを通知
                    onComplete(false);
                    break;
                // 視聴時にエラーが出たら
                case ShowResult.Failed:
                    // 動画リワード広告がロード済みなら
                    if (rewardAd != null && rewardAd.IsLoaded())
                    {
                        // A failed Unity Ads show falls back to AdMob; the result then comes
                        // through OnAdRewarded or OnAdClosed.
                        rewardAd.Show();// 動画リワード広告を表示する。
                    }
                    // ロード未完了なら
                    else
                    {
                        // 報酬なしを通知
                        onComplete(false);
                    }
                    break;

            }
        }
        #endregion
    }
}
