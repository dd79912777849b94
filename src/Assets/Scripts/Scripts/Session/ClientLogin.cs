/*
 * Holds public string, int and bool fields with no methods, defaults beyond the language's, or
 * validation, so each value is whatever its assigner sets.
 */
using UnityEngine;


public class ClientLogin
{

   
    public string address;

    public int port;

    public string version;

    public string downloadURL;

    public bool ui_present;

    public bool ui_coupon;

    public string login_server;

    public string devilerUrl;

    public string orderUrl;

    public string serverId185Json;

    public string bannerUrl;

    public string stringAnnounceUrl;

    public string stringFAQUrl;
    public string stringHelpUrl;
}
