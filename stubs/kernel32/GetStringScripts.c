/*
 * Stand-in for kernel32's GetStringScripts (Windows), built off Windows beside customcldr.exe,
 * where a Mono dllmap (app.config) sends the call. ICU gives each character's script.
 *
 * Writes, NUL-terminated, the ISO 15924 code of each distinct script in the string followed by
 * ';', in the order they first appear. Common and Inherited characters count only when the
 * lowest bit of flags is set. Returns the number of characters written with the NUL, or 0 when
 * the buffer is too small.
 */
#include <string.h>
#include <unicode/uscript.h>
#include <unicode/utf16.h>

#define GSS_ALLOW_INHERITED_COMMON 1

int GetStringScripts(unsigned int flags, const UChar *string, int length, UChar *scripts, int scriptsLength)
{
    UScriptCode seen[USCRIPT_CODE_LIMIT];
    int count = 0;
    int needed = 1;
    int i = 0;

    while (i < length)
    {
        UChar32 c;
        UErrorCode error = U_ZERO_ERROR;
        UScriptCode script;
        int k;

        U16_NEXT(string, i, length, c);
        script = uscript_getScript(c, &error);
        if (U_FAILURE(error)
            || (!(flags & GSS_ALLOW_INHERITED_COMMON) && (script == USCRIPT_COMMON || script == USCRIPT_INHERITED)))
        {
            continue;
        }
        for (k = 0; k < count && seen[k] != script; k++)
        {
        }
        if (k == count)
        {
            seen[count++] = script;
            needed += (int)strlen(uscript_getShortName(script)) + 1;
        }
    }

    if (needed > scriptsLength)
    {
        return 0;
    }

    i = 0;
    for (int k = 0; k < count; k++)
    {
        const char *name = uscript_getShortName(seen[k]);
        while (*name)
        {
            scripts[i++] = (UChar)*name++;
        }
        scripts[i++] = ';';
    }
    scripts[i] = 0;
    return needed;
}
