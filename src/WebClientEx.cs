using System.Net;

/// <summary>
/// The WebClient that HttpJson and IPQuery use.
/// </summary>
public class WebClientEx : WebClient
{
}
