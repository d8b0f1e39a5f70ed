/// <summary>
/// The store a build is made for. GlobalSettingsAndVariables stores the member's name under
/// "appstore", and MainGame compares it with these names.
/// </summary>
public enum AppStores
{
	google,
	amazon,
	ios,
	slideme,
	opera,
	samsung,
	mobango
}
