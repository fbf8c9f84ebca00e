/*
 * Fills the realtor panel from the house table and current home level held by the
 * AssetManagementManager singleton: SetUI shows the current house, then either the next level's
 * rent and purchase price, or a max-level state when the current level is the table's last row.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRealtor : MonoBehaviour
{
    public Text _CurHomeLevelValueText;
    public Text _CurHomeExplainText;
    public Text _CurRentValueText;

    public Text _NextHomeLevelValueText;
    public Text _NextRentValueText;

    public Button _BuyButton;
    public Text _BuyButtonPriceText;

    public void SetUI()
    {
        // The home level is used directly as the row index, so level 0 reads the first row.
        Google2u.HouseRow curHouseRow = Singleton<AssetManagementManager>.Instance._tbHouse.Rows[Singleton<AssetManagementManager>.Instance._HomeLevel];

        _CurHomeLevelValueText.text = Singleton<AssetManagementManager>.Instance._HomeLevel.ToString();

        if (Singleton<AssetManagementManager>.Instance._HomeLevel < Singleton<AssetManagementManager>.Instance._tbHouse.Rows.Count - 1)
        {
            _CurHomeExplainText.text = curHouseRow._Contents;
            // Table rents and prices are multiplied by 10000 before display, so a rent of 5
            // becomes 50000 and shows as "50,000".
            _CurRentValueText.text = string.Format("{0:#,###}", curHouseRow._Rent * 10000);

            _NextHomeLevelValueText.text = string.Format("다음 레벨: {0}", Singleton<AssetManagementManager>.Instance._HomeLevel + 1);
            // A zero rent is written out explicitly because the "#,###" format renders 0 as an
            // empty string.
            if (Singleton<AssetManagementManager>.Instance._tbHouse.Rows[Singleton<AssetManagementManager>.Instance._HomeLevel + 1]._Rent == 0)
                _NextRentValueText.text = "집세: 0";
            else
                _NextRentValueText.text = string.Format("집세: {0:#,###}", Singleton<AssetManagementManager>.Instance._tbHouse.Rows[Singleton<AssetManagementManager>.Instance._HomeLevel + 1]._Rent * 10000);

            _BuyButtonPriceText.text = string.Format("{0:#,###}", Singleton<AssetManagementManager>.Instance._tbHouse.Rows[Singleton<AssetManagementManager>.Instance._HomeLevel + 1]._Price * 10000);
        }
        else if (Singleton<AssetManagementManager>.Instance._HomeLevel == Singleton<AssetManagementManager>.Instance._tbHouse.Rows.Count - 1)
        {
            _CurHomeExplainText.text = curHouseRow._Contents;
            _CurRentValueText.text = string.Format("{0:#,###}", curHouseRow._Rent * 10000);

            _NextHomeLevelValueText.text = "최대 레벨";
            _NextRentValueText.text = "집세: -";
            // Only this branch sets interactable, and it disables buying once the last row is
            // reached.
            _BuyButton.interactable = false;
            _BuyButtonPriceText.text = "최대 레벨";
        }
    }
}
