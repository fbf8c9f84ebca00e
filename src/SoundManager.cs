/*
 * Plays and stops the game's audio sources and switches music and effects on or off. Toggling
 * records the choice in SettingManager and sets an exposed mixer volume either to 0 dB or to -80
 * dB, the mixer's silent floor. Each play or stop call does nothing when its source is unassigned.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SoundManager : Singleton<SoundManager>
{
    public AudioMixer _BGMMixer;
    public AudioMixer _SFXMixer;

    public AudioSource _Sound_BGM;
    public AudioSource _Sound_GameOver;

    public AudioSource _Sound_Notice;

    public AudioSource _Sound_General_Button;
    public AudioSource _Sound_Menu_Button;
    public AudioSource _Sound_Buy_Button;
    public AudioSource _Sound_Sell_Button;
    public AudioSource _Sound_Upgrade_Button;

    /// <summary>
    /// LoadData also calls this with the saved flag, so the mixer matches the restored setting.
    /// </summary>
    public void BGMOnOff(bool isOn)
    {
        Singleton<SettingManager>.Instance._IsBGMOn = isOn;
        if(isOn)    // On 이면
        {
            // 0 dB leaves the mixer group at its normal level.
            _BGMMixer.SetFloat("BGMVol", 0.0f);
        }
        else
        {
            _BGMMixer.SetFloat("BGMVol", -80.0f);
        }
    }

    public void SFXOnOff(bool isOn)
    {
        Singleton<SettingManager>.Instance._IsSFXOn = isOn;
        if (isOn)    // On 이면
        {
            _SFXMixer.SetFloat("SFXVol", 0.0f);
        }
        else
        {
            _SFXMixer.SetFloat("SFXVol", -80.0f);
        }
    }

    public void PlayBackgroundSound()
    {
        if (_Sound_BGM != null)
        {
            _Sound_BGM.Play();
        }
    }

    public void StopBackgroundSound()
    {
        // Stop runs only on a playing source, so ShowAd can call both stop methods before an ad
        // whatever is playing.
        if (_Sound_BGM != null)
        {
            if(_Sound_BGM.isPlaying)
                _Sound_BGM.Stop();
        }
    }

    public void PlayGameOverSound()
    {
        if (_Sound_GameOver != null)
        {
            _Sound_GameOver.Play();
        }
    }

    public void StopGameOverSound()
    {
        if (_Sound_GameOver != null)
        {
            if (_Sound_GameOver.isPlaying)
                _Sound_GameOver.Stop();
        }
    }

    public void PlayGeneralButtonSound()
    {
        if (_Sound_General_Button != null)
        {
            _Sound_General_Button.Play();
        }
    }

    /// <summary>
    /// GameTick plays this when the day's news and event calls set the new-news flag.
    /// </summary>
    public void PlayNoticeSound()
    {
        if (_Sound_Notice != null)
        {
            _Sound_Notice.Play();
        }
    }

    public void PlayMenuButtonSound()
    {
        if (_Sound_Menu_Button != null)
        {
            _Sound_Menu_Button.Play();
        }
    }

    public void PlayBuyButtonSound()
    {
        if (_Sound_Buy_Button != null)
        {
            _Sound_Buy_Button.Play();
        }
    }

    public void PlaySellButtonSound()
    {
        if (_Sound_Sell_Button != null)
        {
            _Sound_Sell_Button.Play();
        }
    }

    public void PlayUpgradeButtonSound()
    {
        if (_Sound_Upgrade_Button != null)
        {
            _Sound_Upgrade_Button.Play();
        }
    }
}
