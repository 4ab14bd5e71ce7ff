// Stand-in for Infralution.Licensing: the two types that src/Globals.cs declares and creates.
// Nothing in src/ validates a licence, so they have no members and make no key.
namespace Infralution.Licensing
{
    public class AuthenticatedLicense
    {
    }

    public class AuthenticatedLicenseProvider
    {
    }
}
