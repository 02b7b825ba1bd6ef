// Stand-in for the maker's activation component, which checks the licence with the maker's server.
// That server can't be had, so the licence is always refused: LicenceIsValid() answers 0.
public class polyActivation
{
    public int LicenceIsValid()
    {
        return 0;
    }
}
