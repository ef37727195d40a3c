using UnityEngine;

/// <summary>
/// A bell that FreeManager lights when a bowl empties. Clicking it during play rings it once,
/// refills every empty bowl through the FreeManager registered on GameManager, and hides it one
/// second later.
/// </summary>
public class Campana : MonoBehaviour
{
	public bool isActive;
	private GameManager gameManager;
	private UISpriteAnimation animacion;
	private UISprite sprite;

	private void Awake()
	{
		gameManager = GameManager.Instance;
		isActive = false;
		animacion = GetComponent<UISpriteAnimation>();
		sprite = GetComponent<UISprite>();
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		if(gameManager.GameState == Structs.GameState.Play)
		{
			if(isActive)
			{
				if(gameManager.IsSound)
				{
					NGUITools.PlaySound(SoundsBank.Instance.Campana);
				}

				// Cleared at once so further clicks in the second before Apagar do not refill the
				// bowls again.
				isActive = false;
				sprite.spriteName = "Campana_Sonando_00";
				animacion.namePrefix = "Campana_Sonando_";
				animacion.loop = false;
				animacion.Reset();
				gameManager.FreeManager.LlenarCuencos();
				Invoke("Apagar", 1f);
			}
		}
	}

	public void Encender()
	{
		// The guard keeps the repeated calls from FreeManager.Update from restarting the looping
		// animation.
		if(!isActive)
		{
			gameObject.SetActive(true);
			isActive = true;
			animacion.namePrefix = "Campana_Normal_";
			sprite.spriteName = "Campana_Normal_00";
			animacion.loop = true;
			animacion.Reset();
		}
	}

	public void Apagar()
	{
		gameObject.SetActive(false);
		isActive = false;
	}
}
