/*
 * Holds a name and an on/off flag, both stored and returned exactly as given, with no checks.
 */
namespace RPM2_ViewModel;

public class ConvSignaling
{
	private string _name;

	private bool _isEnable;

	public string Name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}

	public bool IsEnable
	{
		get
		{
			return _isEnable;
		}
		set
		{
			_isEnable = value;
		}
	}
}
