/* Replaces: urlmon.dll's UrlMkGetSessionOption. There is no Internet Explorer session here to
   read the user agent from, so it fails with E_FAIL, as Win32 does when the option can't be read. */
#include "winapi.h"

int UrlMkGetSessionOption(int dwOption, char *pBuffer, int dwBufferLength, int *pdwBufferLength, int dwReserved)
{
    (void)dwOption; (void)pBuffer; (void)dwBufferLength; (void)pdwBufferLength; (void)dwReserved;
    return (int)0x80004005;
}
