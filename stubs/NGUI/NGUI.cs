// Stand-in for the NGUI widgets that the scripts use: labels, sprites, SpringPosition, UIButton and
// TypewriterEffect. Nothing is drawn; Player.Show prints the labels.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1);
	public float fillAmount = 1;
	public string spriteName;
}

// While enabled, moves localPosition towards target, then switches itself off.
public class SpringPosition : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10;

	private void Update()
	{
		Vector3 _d = target - transform.localPosition;
		if (Math.Abs(_d.x) + Math.Abs(_d.y) + Math.Abs(_d.z) < 1)
		{
			transform.localPosition = target;
			enabled = false;
			return;
		}
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, strength * Time.deltaTime);
	}
}

// On "OnClick" runs what the scene handed it.
public class UIButton : MonoBehaviour
{
	public Action onClick;

	private void OnClick()
	{
		if (onClick != null) onClick();
	}
}

// Types its label out in NGUI; there is no rendering here, so a restart has nothing to redo.
public class TypewriterEffect : MonoBehaviour
{
	public void ResetToBeginning()
	{
	}
}
