/*
 * Cycles a UITexture through ListTexturas, switching every TiempoCambio seconds and wrapping back
 * to the first texture.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeBackground : MonoBehaviour
{
	public List<Texture2D> ListTexturas;
	public float TiempoCambio;
	private int idList;
	private float tiempoActual;

	private UITexture textura;

	private void Awake()
	{
		textura = GetComponent<UITexture>();
		tiempoActual = 0f;
		idList = 0;
		if(ListTexturas != null)
		{
			textura.mainTexture = ListTexturas[idList];
		}
	}

	private void Update()
	{
		if(ListTexturas != null)
		{
			tiempoActual += Time.deltaTime;
			if(tiempoActual >= TiempoCambio)
			{
				tiempoActual = 0f;
				idList++;
				// With three textures, index 2 advances to 3, which equals Count, so it wraps to
				// 0.
				if(idList == ListTexturas.Count)
				{
					idList = 0;
				}
				textura.mainTexture = ListTexturas[idList];
			}
		}
	}
}
