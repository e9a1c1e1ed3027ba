/*
 * Stand-in for the iPhone app's own native code, which TestingSDK reaches through
 * DllImport("__Internal"). The phone is not rebuilt: each function prints one line naming itself.
 * IsInternetConnected answers from the environment variable SPA_INTERNET_CONNECTED ("1": connected;
 * not connected by default).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static void say(const char *line)
{
    printf("native %s\n", line);
    fflush(stdout);
}

void savePhoto(void) { say("savePhoto"); }
void showAlertLeadbolt(void) { say("showAlertLeadbolt"); }
void showInterstitialLeadbolt(void) { say("showInterstitialLeadbolt"); }
void HUDLeyer(void) { say("HUDLeyer"); }
void dismissHUD(void) { say("dismissHUD"); }

void showDialog(const char *data)
{
    printf("native showDialog %s\n", data ? data : "");
    fflush(stdout);
}

int IsInternetConnected(void)
{
    const char *setting = getenv("SPA_INTERNET_CONNECTED");
    int connected = setting != NULL && strcmp(setting, "1") == 0;
    say(connected ? "IsInternetConnected yes" : "IsInternetConnected no");
    return connected;
}
