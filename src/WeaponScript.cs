/*
 * One weapon card in the menu. It renders name, sprite, upgrade progress, lock state and buy price
 * from its WeaponScriptable. It also buys the weapon with gold, opens the upgrade panel, and fills
 * the primary or secondary slot of the parent WeaponSelctionManager. While enabled it listens for
 * ShowWeaponLevel, so upgrades made in WeaponLoadOutManager redraw it, and it reads player data
 * from MainMenuScript.data on each enable.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.Events;


public class WeaponScript : MonoBehaviour {

	public WeaponScriptable weaponData;

	public Sprite weaponSprite;
	
	public Slider weaponLevelSlider;

	public Image weaponImage;

	public Text weaponLevelText, weaponNameText,priceText;

	public GameObject lockedImage, upgradeButton, buyButton;

	public ParticleSystem sparkParticles;

	private PlayerData data;

	public bool isWeaponSelected;

	public bool isPrimaryWeapon;

	public bool isSecondaryWeapon;

	WeaponSelctionManager weaponSelctionManager;
	UnityAction showWepaonLevelListener;

    private void Awake()
    {
		// The delegate is built once so StopListening gets the same instance that StartListening
		// registered.
		showWepaonLevelListener = new UnityAction(ShowWeaponLevel);
    }
    private void OnEnable() {

		data = MainMenuScript.data;
		weaponSelctionManager = GetComponentInParent<WeaponSelctionManager>();
		ShowWeaponLevel();
		// Removing before adding keeps one BuyButton handler however often the card is re-enabled.
		buyButton.GetComponent<Button>().onClick.RemoveListener(BuyButton);
		buyButton.GetComponent<Button>().onClick.AddListener(BuyButton);

		EventManager.StartListening("ShowWeaponLevel", showWepaonLevelListener);
	}
    private void OnDisable()
    {
		EventManager.StopListening("ShowWeaponLevel", showWepaonLevelListener);
	}

	public void ShowWeaponLevel(){
		
		weaponNameText.text = weaponData.weaponName;

		weaponImage.sprite = weaponSprite;

		weaponLevelSlider.maxValue = weaponData.totalUpgrades;

		// Tweens to the upgrade count over one second with whole-number snapping.
		weaponLevelSlider.DOValue(weaponData.currentUpgrades, 1, true);

		lockedImage.SetActive(!weaponData.isWeaponUnlocked);

		weaponLevelText.text = "Level " + weaponData.currentUpgrades + " / " + weaponData.totalUpgrades;

		// Sparks play once weaponLevel is 1 or above.
		if (weaponData.weaponLevel >=1)
        {
			sparkParticles.Play();
        }
		
		if(!weaponData.isWeaponUnlocked){
			
			buyButton.SetActive(true);
			
			priceText.text = string .Empty+weaponData.unlockPrice;		
			
		}


		// The && stops early, so upgradePrices is read only while weaponLevel is below
		// totalUpgrades. The price is the entry Upgrade charges: level - 1, and 0 at level 0.
		if (weaponData.isWeaponUnlocked && weaponData.weaponLevel < weaponData.totalUpgrades && data.silverCoins >= weaponData.upgradePrices[weaponData.weaponLevel > 0 ? weaponData.weaponLevel - 1 : 0])
		{

			// Killing first keeps repeated redraws from stacking fill tweens on the same image.
			upgradeButton.transform.GetChild(0).GetComponent<Image>().DOKill();
			upgradeButton.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, 1).SetEase(Ease.Linear).SetLoops(10000).Restart(false);

			upgradeButton.SetActive(true);

		}

	}

	public void BuyButton(){

		Debug.Log("Purchasing " + weaponData.weaponName);

		// Too little gold is refused with the menu's not-enough-coins panel.
		if (data.goldenCoins < (int)weaponData.unlockPrice)
		{
			EventManager.TriggerEvent("ShowNotEnoughCoins");
			return;
		}

		// Unlock, charge and save all happen before the redraw, which then hides the lock image.
		weaponData.isWeaponUnlocked=true;

		int price=(int)weaponData.unlockPrice;
		
		data.goldenCoins-=price;		
		
		DataManager.Instance.Save(data);
		
		EventManager.TriggerEvent("ShowCurrency");
		
		ShowWeaponLevel();

		// Flag 1 makes the next primary selection open the unlock-weapon tutorial, which then sets
		// it to 3 so the tutorial runs once.
		PlayerPrefs.SetInt("UnselectWeapon", 1);

	}

	private void Update()
    {
        // Visibility is decided again every frame from unlock state, level and silver, so
        // SetActive calls elsewhere on this button last only until the next frame.
        if (weaponData.isWeaponUnlocked && weaponData.weaponLevel < weaponData.totalUpgrades && data.silverCoins >= weaponData.upgradePrices[weaponData.weaponLevel > 0 ? weaponData.weaponLevel - 1 : 0])
		{

			upgradeButton.SetActive(true);

		}
		else
		{
			upgradeButton.SetActive(false);
		}
	}

	public void UpgradeButtonClick(){
		
		if(weaponData.isWeaponUnlocked){
			
		MainMenuScript.instacne.weaponUpgradePanel.SetActive(true);
		
		WeaponLoadOutManager.instance.AssignValues(weaponData,this);
			
		}
		
	}
	
	public void WeaponShowCaseWeaponButton(){
	
	MainMenuScript.instacne.weaponShowCase.SetActive(true);
	
	
	}

	public void OnWeaponButtonClick()
	{
		// The primary slot fills first and the secondary next; locked weapons and a third pick do
		// nothing. Disabling the card's button stops one weapon from filling both slots.
		if (!weaponSelctionManager.hasPrimaryWeapon && weaponData.isWeaponUnlocked)
		{
			weaponSelctionManager.hasPrimaryWeapon = true;
			weaponSelctionManager.primaryWeaponImage.gameObject.SetActive(true);
			weaponSelctionManager.primaryWeaponImage.sprite = weaponSprite;
			weaponSelctionManager.noPrimaryWeapon.SetActive(false);
			isWeaponSelected = true;
			// The slot buttons later use this static index to find the card, so weaponIndex must
			// match the card's position in weaponButton.
			WeaponLoadOutManager.primaryWeaponIndex = weaponData.weaponIndex;
			isPrimaryWeapon = true;
			isSecondaryWeapon = false;
			upgradeButton.SetActive(false);
			GetComponent<Button>().interactable = false;

			if (PlayerPrefs.GetInt("UnselectWeapon") == 1)
			{
				MainMenuScript.instacne.mainmenuFTUE.SetActive(true);
				MainMenuScript.instacne.mainmenuFTUE.GetComponent<MainMenuFTUE>().UnlockWeaponTutorial();
				PlayerPrefs.SetInt("UnselectWeapon",3);
				
			}
		}
		else if(!weaponSelctionManager.hasSecondaryWeapon && weaponData.isWeaponUnlocked)
		{
            weaponSelctionManager.hasSecondaryWeapon = true;
			weaponSelctionManager.secondaryWeaponImage.sprite = weaponSprite;
			isWeaponSelected = true;
			isPrimaryWeapon = false;
			weaponSelctionManager.noSecondaryWeapon.SetActive(false);
			weaponSelctionManager.secondaryWeaponImage.gameObject.SetActive(true);
			upgradeButton.SetActive(false);
			isSecondaryWeapon = true;
			WeaponLoadOutManager.secondaryWeaponIndex = weaponData.weaponIndex;
			GetComponent<Button>().interactable = false;
		}
	}
	/// <summary>
	/// Undoes a selection: only the slot this card filled is cleared, and the card can be picked
	/// again.
	/// </summary>
	public void OnWeaponDeselect()
    {
		GetComponent<Button>().interactable=true;
		isWeaponSelected = false;
		upgradeButton.SetActive(true);
		if (isPrimaryWeapon)
        {
			weaponSelctionManager.hasPrimaryWeapon = false;
			weaponSelctionManager.noPrimaryWeapon.SetActive(true);
			weaponSelctionManager.primaryWeaponImage.gameObject.SetActive(false);
		}
        if (isSecondaryWeapon)
        {
			weaponSelctionManager.hasSecondaryWeapon = false;
			weaponSelctionManager.noSecondaryWeapon.SetActive(true);
			weaponSelctionManager.secondaryWeaponImage.gameObject.SetActive(false);
		}
	}
}
