// Stand-in for Prime31 Google IAB: the P31RestKit namespace that the ranking scripts import; nothing in it is called.
namespace P31RestKit
{
	public static class P31Json
	{
	}
}
