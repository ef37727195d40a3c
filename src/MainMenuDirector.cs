/*
 * Owns the three menu panels and registers itself on GameManager so other menu scripts can switch
 * panels after their fades. Start plays the theme and opens the panel named in PanelMenu. Escape
 * steps back according to the GameState each panel sets when enabled: on Main it quits, on mode
 * selection it returns to Main, and on how-to it returns to mode selection.
 */
using UnityEngine;

public class MainMenuDirector : MonoBehaviour
{
	public GameObject MainPanel;
	public GameObject SelectModePanel;
	public GameObject HowToPanel;

	private GameManager gameManager;

	private void Start()
	{
		gameManager = GameManager.Instance;
		gameManager.MainMenuDirector = this;

		if(gameManager.IsMusic)
		{
			NGUITools.PlaySound(SoundsBank.Instance.MainTheme);
		}

		SetComponents();

		//Main Panel siempre se activa por default cuando se entra al menu
		if(gameManager.PanelMenu.Equals(string.Empty))
		{
			ActivatePanel("Main");
		}
		else
		{
			ActivatePanel(gameManager.PanelMenu);	
		}

        Singletone<AndroidAdMobController>.instance.Init ("YOUR_ADMOB_BANNER_UNIT_ID");    // Banner
        Singletone<AndroidAdMobController>.instance.SetGender(AdMobGender.MALE);    
	}

	private void Update()
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			if(gameManager.GameState == Structs.GameState.MainMenu)
			{
				Application.Quit();
			}
			else if(gameManager.GameState == Structs.GameState.SelectMode)
			{
				CameraFade.StartAlphaFade (Color.black, false, gameManager.FadeDuration, 0, () => { gameManager.MainMenuDirector.ActivatePanel("Main"); });	
			}
			else if(gameManager.GameState == Structs.GameState.HowTo)
			{
				CameraFade.StartAlphaFade (Color.black, false, gameManager.FadeDuration, 0, () => { gameManager.MainMenuDirector.ActivatePanel("SelectMode"); });	
			}
		}
	}

	private void SetComponents()
	{

	}

	private void OnLeaderBoardsLoaded( CEvent e )
	{
		
	}

	public void ActivatePanel(string panel)
	{
		// All panels are hidden first, so an unknown name leaves none of them visible.
		MainPanel.SetActive(false);
		SelectModePanel.SetActive(false);
		HowToPanel.SetActive(false);

		if(panel.Equals("Main"))
		{
			// Going back to Main removes the banner that mode selection creates.
			Singletone<AndroidAdMobController>.instance.DestroyCurrentBanner();
			MainPanel.SetActive(true);
		}
		else if(panel.Equals("SelectMode"))
		{   
            // isShowFullAd flips on each entry, so the interstitial shows every other time: false
            // shows it and becomes true, and true skips it and becomes false.
            if (!gameManager.isShowFullAd)
            {
				AdBuddizBinding.showAd();
            }
 
            Singletone<AndroidAdMobController>.instance.CreateBannerAd(AdMobAdType.ADAPTIVE_BANNER, AdMobPosition.BOTTOM_CENTER); 
            gameManager.isShowFullAd = !gameManager.isShowFullAd;
			SelectModePanel.SetActive(true);
		}
		else if(panel.Equals("HowTo"))
		{
			HowToPanel.SetActive(true);
		}
	}
}
