// A stand-in for polyActivation, the maker's licence activation component, which can't be had here: it always refuses.
namespace CSVMaker;

public class polyActivation
{
	// 1 is a valid licence, 2 a trial and 0 a failure; this stand-in always answers 0.
	public int LicenceIsValid()
	{
		return 0;
	}
}
