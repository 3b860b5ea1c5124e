/// <summary>
/// Share targets: the native option or one of three named services.
/// </summary>
public enum ShareType
{
	Native,
	Facebook,
	Twitter,
	Whatsapp
}
