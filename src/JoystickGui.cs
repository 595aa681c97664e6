/// <summary>
/// Every frame it resets both joystick textures' pixel inset positions to zero while keeping their
/// size. Any offset set elsewhere is undone within a frame.
/// </summary>
[System.Serializable]
public class JoystickGui : UnityEngine.MonoBehaviour {
	 public UnityEngine.GUITexture joyBG;
	 public UnityEngine.GUITexture joy;
	 public float VerticalOffset;
	 public JoystickGui () {
	}
	 public virtual void Start () {
	}
	 public virtual void Update () {
		UnityEngine.Rect bgInset = joyBG.pixelInset;
		bgInset.x = 0;
		bgInset.y = 0;
		joyBG.pixelInset = bgInset;
		UnityEngine.Rect joyInset = joy.pixelInset;
		joyInset.x = 0;
		joyInset.y = 0;
		joy.pixelInset = joyInset;
	}
}
