/*
 * Stand-in for User32's ToAscii, which Mono on Linux lacks; built as libUser32.so beside the
 * test assembly. It translates a virtual key as Windows does with no key held down: letters in
 * lower case, digits, space, the numpad digits and the US punctuation keys. It returns 1 with the
 * character in the buffer, else 0. Under Mono the key code carries the modifier bits, so only its
 * low byte is translated.
 */
int ToAscii(int virtualKey, int scanCode, const unsigned char *keyState, unsigned char *buffer, int flags)
{
    static const unsigned char punctuation[][2] = {
        { 0xBA, ';' }, { 0xBB, '=' }, { 0xBC, ',' }, { 0xBD, '-' }, { 0xBE, '.' }, { 0xBF, '/' },
        { 0xC0, '`' }, { 0xDB, '[' }, { 0xDC, '\\' }, { 0xDD, ']' }, { 0xDE, '\'' }
    };
    int key = virtualKey & 0xFF;
    int i;

    if (key >= 'A' && key <= 'Z')
    {
        buffer[0] = (unsigned char)(key - 'A' + 'a');
        return 1;
    }
    if ((key >= '0' && key <= '9') || key == ' ')
    {
        buffer[0] = (unsigned char)key;
        return 1;
    }
    if (key >= 0x60 && key <= 0x69)
    {
        buffer[0] = (unsigned char)(key - 0x60 + '0');
        return 1;
    }
    for (i = 0; i < (int)(sizeof(punctuation) / sizeof(punctuation[0])); i++)
    {
        if (punctuation[i][0] == key)
        {
            buffer[0] = punctuation[i][1];
            return 1;
        }
    }
    return 0;
}
