namespace AssemblyCSharp
{
	/// <summary>
	/// Callback of the server's UpdateDocumentByKeyValue custom code: the custom-code callback
	/// under the name its callers use.
	/// </summary>
	public class CustomCodeResponseUpdateDocumentByKeyValue : CustomCodeResponse
	{
	}
}
