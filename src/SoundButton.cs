using UnityEngine;
using UnityEngine.UI;

using PrineVan.Common;
using PrineVan.UI;
using PrineVan.Audio;

/// <summary>
/// The mute state comes from DataManager.IsSeOn, and that one value drives both the BGM and the SE
/// mixer volumes.
/// </summary>
[RequireComponent (typeof (Image))]
public class SoundButton : BaseButton
{
    #region member variable

    // サウンドスプライト
    [SerializeField]
    private Sprite enableSprite;
    [SerializeField]
    private Sprite disableSprite;

    private Image buttonImage;

    #endregion


    #region property

    // サウンドスプライト
    public Sprite EnableSprite
    {
        get { return enableSprite; }
        set { enableSprite = value; }
    }
    public Sprite DisableSprite
    {
        get { return disableSprite; }
        set { disableSprite = value; }
    }

    #endregion


    #region override unity method

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void Awake()
    {
        // The base Awake sets up the Button reference before this class caches the Image.
        base.Awake();

        buttonImage = GetComponent<Image>();
    }

    /// <summary>
    /// 能動
    /// </summary>
    protected override void Start()
    {
        base.Start();

        // サウンド設定
        changeSoundSettings(DataManager.Instance.IsSeOn);
    }

    #endregion


    #region private method

    /// <summary>
    /// ボタン処理
    /// </summary>
    protected override void clickButton()
    {
        // The setting is saved to PlayerPrefs before the sprite and mixer change, so the mixer always
        // follows the stored value and the choice outlives a restart.
        bool isSoundOn = !DataManager.Instance.IsSeOn;
        DataManager.Instance.IsSeOn = isSoundOn;
        DataManager.Instance.Save();

        // サウンド設定
        changeSoundSettings(isSoundOn);

        // The click sound plays after unmuting, so it is heard only when sound was just turned on.
        SoundEffectManager.Instance.Play(SoundEffectTypes.Button);
    }

    /// <summary>
    /// サウンド設定
    /// </summary>
    private void changeSoundSettings(bool isSoundOn)
    {
        Sprite newSprite = isSoundOn ? enableSprite : disableSprite;
        buttonImage.sprite = newSprite;

        AudioManager.Instance.SetMute(!isSoundOn);
    }

    #endregion
}
