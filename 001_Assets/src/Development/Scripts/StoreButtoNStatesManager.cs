/*
 * Drives the hover look of the store panel's controls. Each Hover/Normal pair switches one visual
 * between a highlighted and a resting state, either by putting a different Sprite on a tab
 * button's Image or by tinting a shop entry's RawImage. The methods are public, take no arguments
 * and keep no state of their own, so each works on its own and can be wired to a UI event in the
 * inspector. Keyboard or gamepad focus is handled separately through the EventSystem taken from
 * WI_HUD in Awake, with SelectFirstButton setting it and DeSelectAllButtons clearing it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DrabeLia.UI;

public class StoreButtoNStatesManager : MonoBehaviour
{
    /// <summary>
    /// Any value assigned in the inspector is replaced in Awake by the EventSystem held on
    /// WI_HUD.Instance, so this reference is only meaningful from Awake onward.
    /// </summary>
    public EventSystem eventSystem;

    public Button RepairButton;// Assign in inspector
    public Button StaffButton;// Assign in inspector
    public Button DecorButton;// Assign in inspector
    public Button CloseButton;// Assign in inspector
    public Button BackButton;// Assign in inspector

    /// <summary>
    /// Each ButtonControl/GameObject pair below is one shop entry. The Hover/Normal methods tint
    /// only the GameObject, which must carry a RawImage, and never touch the ButtonControl;
    /// SelectFirstButton uses MemoryBankPurchase.
    /// </summary>
    [Header("Shop Buttons")]
    public ButtonControl MemoryBankPurchase;
    public GameObject MemoryBankElement;

    public ButtonControl RandDPurchase;
    public GameObject RandDElement;

    public ButtonControl StaffRoomPurchase;
    public GameObject StaffRoomElement;

    public ButtonControl ReverieBarPurchase;
    public GameObject ReverieBarElement;

    public ButtonControl DreamTheatrePurchase;
    public GameObject DreamTheatreElement;

    public ButtonControl RestroomsPurchase;
    public GameObject RestroomsElement;

    public ButtonControl ImaginariumPurchase;
    public GameObject ImaginariumElement;

    public ButtonControl LivingQuartersButton;
    public GameObject LivingQuartersElement;

    public ButtonControl LeftHemButton;
    public GameObject LeftHemElement;

    public ButtonControl RightHemButton;
    public GameObject RightHemElement;

    public ButtonControl AtriumPurchaseButton;
    public GameObject AtriumElement;

    public ButtonControl BridgePurchase;
    public GameObject BridgeElement;

    /// <summary>
    /// These decor entries have no ButtonControl field here, and only their GameObject is tinted,
    /// so each one needs a RawImage component.
    /// </summary>
    [Space(10)]
    public GameObject AlarmElement;
    public GameObject ComicElement;
    public GameObject CleanerElement;
    public GameObject CoffeeElement;
    public GameObject PosterElement;
    public GameObject PoolTableElement;
    public GameObject BowtieElement;
    public GameObject Bowtie2Element;
    public GameObject CatElement;
    public GameObject Comic2Element;

    /// <summary>
    /// StaffPurchase is the one purchase button whose hover is shown by a sprite swap rather than a
    /// tint. It uses PurchaseButton_normal and PurchaseButton_hover.
    /// </summary>
    public Button StaffPurchase;

    //Change Sprites Depending on the player's current active position in the inventory tabs

    public Sprite PurchaseButton_normal;
    public Sprite PurchaseButton_hover;

    /// <summary>
    /// Each tab button has a normal/hover pair of sprites, and both must be assigned for the swap
    /// to show the intended art.
    /// </summary>
    public Sprite Repair_normal;
    public Sprite Repair_hover;

    public Sprite Staff_normal;
    public Sprite Staff_hover;

    public Sprite Decor_normal;
    public Sprite Decor_hover;

    public Sprite Close_normal;
    public Sprite Close_hover;

    void Awake()
    {
        // Awake runs before any Start, so the selection helpers below can rely on eventSystem once
        // the scene is awake. WI_HUD.Instance must already be available at this point.
        eventSystem = WI_HUD.Instance.EventSystem;
    }

    public void SelectFirstButton()
    {
        // Focus starts on the Memory Bank entry, the first in the shop list declared above. What
        // Select does is defined in ButtonControl.
        MemoryBankPurchase.Select();
    }

    public void DeSelectAllButtons()
    {
        // Passing null clears the EventSystem's current selection, so no store control keeps
        // focus. Hover sprites and tints set by the methods below are separate and are not reset
        // by this.
        eventSystem.SetSelectedGameObject(null);
    }

    public void HoverRepairButton()
    {
        // GetComponent runs on every call rather than being cached, and the button must have an
        // Image component. The hover sprite stays until NormalRepairButton puts Repair_normal
        // back.
        RepairButton.GetComponent<Image>().sprite = Repair_hover;
    }

    public void NormalRepairButton()
    {
        RepairButton.GetComponent<Image>().sprite = Repair_normal;
    }

    public void HoverStaffButton()
    {
        StaffButton.GetComponent<Image>().sprite = Staff_hover;
    }

    public void NormalStaffButton()
    {
        StaffButton.GetComponent<Image>().sprite = Staff_normal;
    }

    public void HoverDecorButton()
    {
        DecorButton.GetComponent<Image>().sprite = Decor_hover;
    }

    public void NormalDecorButton()
    {
        DecorButton.GetComponent<Image>().sprite = Decor_normal;
    }

    public void HoverCloseButton()
    {
        CloseButton.GetComponent<Image>().sprite = Close_hover;
    }

    public void NormalCloseButton()
    {
        CloseButton.GetComponent<Image>().sprite = Close_normal;
    }

    public void HoverBackButton()
    {
    }

    public void NormalBackButton()
    {
    }

    public void HoverMemoryBankPurchaseButton()
    {
        // A RawImage colour multiplies its texture. An opaque 250 grey leaves the texture almost
        // unchanged, while the Normal method's 221 is about 87 percent brightness (221/255), so a
        // hovered entry looks slightly lighter than its neighbours.
        MemoryBankElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    /// <summary>
    /// UnityEvent bindings refer to the method by its exact name, so this spelling must match what
    /// is set up in the inspector.
    /// </summary>
    public void NormalrMemoryBankPurchaseButton()
    {
        // This is the resting tint. Every shop and decor entry below uses the same 250/221 pair,
        // so changing the look means editing each method.
        MemoryBankElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverRandDPurchaseButton()
    {
        RandDElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalRandDPurchaseButton()
    {
        RandDElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    /// <summary>
    /// The Bar pair tints ReverieBarElement. Method names do not always match field names (Posters
    /// uses PosterElement, Bowtie1 uses BowtieElement), so find a handler by the field it touches.
    /// </summary>
    public void HoverBarPurchaseButton()
    {
        ReverieBarElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalBarPurchaseButton()
    {
        ReverieBarElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverImaginariumPurchaseButton()
    {
        ImaginariumElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalImaginariumPurchaseButton()
    {
        ImaginariumElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverStaffRoomPurchaseButton()
    {
        StaffRoomElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalStaffRoomPurchaseButton()
    {
        StaffRoomElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverDreamTheatrePurchaseButton()
    {
        DreamTheatreElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalDreamTheatrePurchaseButton()
    {
        DreamTheatreElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverRestroomsPurchaseButton()
    {
        RestroomsElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalRestroomsPurchaseButton()
    {
        RestroomsElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }
    public void HoverLivingQuartersPurchaseButton()
    {
        LivingQuartersElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalLivingQuartersPurchaseButton()
    {
        LivingQuartersElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }
    public void HoverleftHemPurchaseButton()
    {
        LeftHemElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalleftHemPurchaseButton()
    {
        LeftHemElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverRightHemPurchaseButton()
    {
        RightHemElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalRightHemPurchaseButton()
    {
        RightHemElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverAtriumPurchaseButton()
    {
        AtriumElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalAtriumPurchaseButton()
    {
        AtriumElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverBridgePurchaseButton()
    {
        BridgeElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalBridgePurchaseButton()
    {
        BridgeElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverAlarmPurchaseButton()
    {
        AlarmElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalAlarmPurchaseButton()
    {
        AlarmElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverComicPurchaseButton()
    {
        ComicElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalComicPurchaseButton()
    {
        ComicElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }
    public void HoverCleanerPurchaseButton()
    {
        CleanerElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalCleanerPurchaseButton()
    {
        CleanerElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverCoffeePurchaseButton()
    {
        CoffeeElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalCoffeePurchaseButton()
    {
        CoffeeElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverPostersPurchaseButton()
    {
        PosterElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalPostersPurchaseButton()
    {
        PosterElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverPoolTablePurchaseButton()
    {
        PoolTableElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    /// <summary>
    /// This is the resting partner of HoverPoolTablePurchaseButton, and any inspector event must
    /// use this exact spelling.
    /// </summary>
    public void NormalPolTablePurchaseButton()
    {
        PoolTableElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverBowtie1PurchaseButton()
    {
        BowtieElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalBowtie1PurchaseButton()
    {
        BowtieElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverBowtie2PurchaseButton()
    {
        Bowtie2Element.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalBowtie2PurchaseButton()
    {
        Bowtie2Element.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverCatPurchaseButton()
    {
        CatElement.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalCatPurchaseButton()
    {
        CatElement.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverComic2PurchaseButton()
    {
        Comic2Element.GetComponent<RawImage>().color = new Color32(250, 250, 250, 255);
    }

    public void NormalComic2PurchaseButton()
    {
        Comic2Element.GetComponent<RawImage>().color = new Color32(221, 221, 221, 255);
    }

    public void HoverStaffPurchaseButton()
    {
        // This puts the shared purchase hover art on StaffPurchase's Image. Unlike the RawImage
        // entries above, it needs an Image component on the button itself.
        StaffPurchase.GetComponent<Image>().sprite = PurchaseButton_hover;
    }

    public void NormalStaffPurchaseButton()
    {
        // This and HoverStaffPurchaseButton are the only methods that use the purchase sprites.
        StaffPurchase.GetComponent<Image>().sprite = PurchaseButton_normal;
    }
}
