/*
 * Maps a character to its frame index in the letter sprite sheet used by BouncyScroller and
 * TextEffect, or to -1 when it has no frame.
 */
using UnityEngine;

public static class PooHelper {

    public static int GetLetterNr(char letter)
    {
        //index of bauhaus_spritesheet

        int c = -1;
        // Only lowercase letters have frames: 'a' to 'z' map to 0 to 25. Uppercase input returns
        // -1, and its slot gets no letter sprite from callers.
        switch (letter)
        {
            case 'a':
                c = 0;
                break;
            case 'b':
                c = 1;
                break;
            case 'c':
                c = 2;
                break;
            case 'd':
                c = 3;
                break;
            case 'e':
                c = 4;
                break;
            case 'f':
                c = 5;
                break;
            case 'g':
                c = 6;
                break;
            case 'h':
                c = 7;
                break;
            case 'i':
                c = 8;
                break;
            case 'j':
                c = 9;
                break;
            case 'k':
                c = 10;
                break;
            case 'l':
                c = 11;
                break;
            case 'm':
                c = 12;
                break;
            case 'n':
                c = 13;
                break;
            case 'o':
                c = 14;
                break;
            case 'p':
                c = 15;
                break;
            case 'q':
                c = 16;
                break;
            case 'r':
                c = 17;
                break;
            case 's':
                c = 18;
                break;
            case 't':
                c = 19;
                break;
            case 'u':
                c = 20;
                break;
            case 'v':
                c = 21;
                break;
            case 'w':
                c = 22;
                break;
            case 'x':
                c = 23;
                break;
            case 'y':
                c = 24;
                break;
            case 'z':
                c = 25;
                break;
            // Punctuation follows the letters: '!' 26, '?' 27, '-' 28, '#' 29, '.' 30, ',' 31.
            // Sheets are read at these indices, so a sheet with fewer than 32 sprites throws on
            // ','.
            case '!':
                c = 26;
                break;
            case '?':
                c = 27;
                break;
            case '-':
                c = 28;
                break;
            case '#':
                c = 29;
                break;
            case '.':
                c = 30;
                break;
            case ',':
                c = 31;
                break;
            // Space is listed explicitly but returns -1 like any unmapped character, which callers
            // treat as a blank slot.
            case ' ':
                c = -1;
                break;
            default:
                c = -1;
                break;
        }
        return c;

    }

}
