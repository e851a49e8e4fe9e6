/*
 * Holds one AkClothID sound material value on a Unity component.
 */
using GridEditor;

public class Armor : UnityEngine.MonoBehaviour
{
	public AkClothID m_SoundMaterial = new AkClothID();
}
