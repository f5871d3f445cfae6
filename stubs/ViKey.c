/* Stand-in for the USB licence key's native library (ViKey): there is no key on this machine.
   VikeyFind always reports none and VikeyUserLogin always refuses; it never reports a key. */
#define VIKEY_ERROR_NO_VIKEY 0x80000001u

unsigned int VikeyFind(unsigned int *pdwCount)
{
    *pdwCount = 0;
    return VIKEY_ERROR_NO_VIKEY;
}

unsigned int VikeyUserLogin(unsigned short index, const unsigned char *password)
{
    (void)index;
    (void)password;
    return VIKEY_ERROR_NO_VIKEY;
}
