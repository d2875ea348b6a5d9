/* Stand-in for the host's cloud sign-in library (ZDCloudAPI.dll): it hands back the account set in
   the environment (ZDC_UID, ZDC_NAME, ZDC_AUTH), 1 when none is set; Login only says it was asked. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static void copy(char *to, const char *name, size_t size)
{
  const char *value = getenv(name);
  strncpy(to, value ? value : "", size - 1);
  to[size - 1] = 0;
}

int GetLoginInfo(char *uid, char *name, char *auth)
{
  if (!getenv("ZDC_UID") || !*getenv("ZDC_UID"))
    return 1;
  copy(uid, "ZDC_UID", 32);
  copy(name, "ZDC_NAME", 128);
  copy(auth, "ZDC_AUTH", 256);
  return 0;
}

int Login(void)
{
  puts("ZDCloudAPI stand-in: cloud sign-in was asked for");
  fflush(stdout);
  return 0;
}
