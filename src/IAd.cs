/// <summary>
/// Four parameterless void operations an ad implementation must provide; callers get no result back
/// from any of them.
/// </summary>
public interface IAd {
	void Init();
	void Show();
	void Hide();
	void Load();

}
