// Stand-in for the Facebook SDK's namespace: selectedBikeData names it in a using and calls
// nothing in it, so it holds no working member.
namespace Facebook
{
	internal static class FB
	{
	}
}
