/*
 * Plain data record pairing a CPU ID and key with an expiry date.
 */
using System;

public class LicenseInfo
{
    public string cpu { get; set; }
    public string key { get; set; }
    public DateTime expire { get; set; }
}
