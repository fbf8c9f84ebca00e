/*
 * Drives one row in the coin list. Clicking the row moves the focus highlight to it and plays the
 * button sound. LockCoin and UnlockCoin switch the button's interactivity and the lock image
 * together.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class UICoinContent : MonoBehaviour
{
    [Header("Coin List Menu UI")]
    public Button _CoinButton;
    public Image _CoinIcon;
    public Text _CoinName;
    public Text _CoinCode;
    public Text _CurrentPrice;
    public Text _PurchasePrice;
    public Text _DontBuyYet;
    public Image _LockImage;
    public Image _FocusImage;

    public void OnClickCoinContent()
    {
        // The rows are reached through each holding's _UICoinContent, so this clears only rows
        // linked from PlayerData's _CoinHoldings.
        for (int i = 0; i < Singleton<PlayerData>.Instance._CoinHoldings.Length; ++i)
        {
            Singleton<PlayerData>.Instance._CoinHoldings[i]._UICoinContent._FocusImage.gameObject.SetActive(false);
        }

        _FocusImage.gameObject.SetActive(true);

        Singleton<SoundManager>.Instance.PlayGeneralButtonSound();
    }

    public void LockCoin()
    {
        _CoinButton.interactable = false;
        _LockImage.gameObject.SetActive(true);
    }

    public void UnlockCoin()
    {
        _CoinButton.interactable = true;
        _LockImage.gameObject.SetActive(false);
    }
}
