/*
 * Unit checks of helpers that need no scene: string padding and formatting, JSONObject's typed
 * reads with defaults, GameChunk bounds, EventTrigger entry sharing, binary and tattoo-code
 * conversion, and seeded random ranges. The class does not derive from GameTest, so no data
 * folder, proxy or engine reset is set up for it.
 */
using System;
using Boomlagoon.JSON;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Random = UnityEngine.Random;

public class UtilityTests
{
    [Fact]
    public void TextExtensionsPadTrimAndFormat()
    {
        // AddZerosToScore pads to the width and leaves a longer string unchanged.
        // RemoveZerosBefore keeps one zero for an all-zero string. 125.7 gives 2:05, dropping the
        // fraction, and 3600 gives 60:00, so minutes are not wrapped into hours.
        Assert.Equal("00042", "42".AddZerosToScore(5));
        Assert.Equal("123456", "123456".AddZerosToScore(5));
        Assert.Equal("120", "00120".RemoveZerosBefore());
        Assert.Equal("0", "000".RemoveZerosBefore());
        Assert.Equal("1,234,567", "1234567".FormatAsLargeNumbers());
        Assert.Equal("123", "123".FormatAsLargeNumbers());
        Assert.Equal("ac", "a-b-c".RemoveStrings("-", "b"));
        Assert.Equal("2:05", 125.7f.FormatAsMinutesAndSeconds());
        Assert.Equal("60:00", 3600.FormatAsMinutesAndSeconds());
        Assert.Equal("1:30", 90.0.FormatAsHoursAndMinutes());
    }

    [Fact]
    public void TypedJsonReadsFallBackToTheirDefaults()
    {
        // Every value here is a string. A missing or empty key gives the default, 1 reads as true
        // while the word true reads as false, and a date needs year, month and day or it gives the
        // default DateTime. A byte over 255 throws OverflowException, and a top-level array parses
        // to null.
        JSONObject obj = JSONObject.Parse("{\"n\":\"42\",\"empty\":\"\",\"flag\":\"1\",\"word\":\"true\",\"day\":\"2024-02-03\",\"short\":\"2024-02\",\"b\":\"200\"}");
        Assert.Equal(42, obj.TryGetInt("n"));
        Assert.Equal(7, obj.TryGetInt("missing", 7));
        Assert.Equal(7, obj.TryGetInt("empty", 7));
        Assert.Equal(42L, obj.TryGetLong("n"));
        Assert.Equal((byte)200, obj.TryGetByte("b"));
        Assert.Throws<OverflowException>(() => JSONObject.Parse("{\"x\":\"300\"}").TryGetByte("x"));
        Assert.Equal("x", obj.TryGetString("empty", "x"));
        Assert.True(obj.TryGetBool("flag"));
        Assert.False(obj.TryGetBool("word", true));
        Assert.Equal(new DateTime(2024, 2, 3), obj.TryGetDate("day"));
        Assert.Equal(new DateTime(), obj.TryGetDate("short"));
        Assert.Null(JSONObject.Parse("[1]"));
    }

    [Fact]
    public void ChunkBoundsHoldOnlyItsPiecesWhichThenHide()
    {
        GameObject chunk = new GameObject("Chunk");
        foreach (float x in new[] { 99f, 101f })
        {
            GameObject piece = new GameObject("Piece");
            piece.transform.parent = chunk.transform;
            piece.transform.position = new Vector3(x, 5, 0);
            piece.AddComponent<Renderer>();
        }
        // Pieces at x 99 and 101 give a centre of 100 and width 3, so each renderer spans one
        // unit. Adding GameChunk also switches its pieces off.
        Bounds bounds = chunk.AddComponent<GameChunk>().bounds;
        Assert.Equal(new Vector3(100, 5, 0), bounds.center);
        Assert.Equal(new Vector3(3, 1, 1), bounds.size);
        Assert.False(chunk.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void EventTriggersShareOneEntryPerType()
    {
        // Both click handlers join one PointerClick entry, so one invoke adds 1 and 10. Removing
        // count leaves only the +10 handler, and removing from PointerDown, which has no entry,
        // changes nothing.
        EventTrigger trigger = new GameObject("T").AddComponent<EventTrigger>();
        int calls = 0;
        UnityEngine.Events.UnityAction<BaseEventData> count = e => calls++;
        trigger.AddTrigger(EventTriggerType.PointerClick, count);
        trigger.AddTrigger(EventTriggerType.PointerClick, e => calls += 10);
        Assert.Single(trigger.triggers);
        trigger.triggers[0].callback.Invoke(new BaseEventData());
        Assert.Equal(11, calls);
        trigger.RemoveTrigger(EventTriggerType.PointerClick, count);
        trigger.RemoveTrigger(EventTriggerType.PointerDown, count);
        trigger.triggers[0].callback.Invoke(new BaseEventData());
        Assert.Equal(21, calls);
    }

    [Fact]
    public void NumbersAndTattooCodesConvert()
    {
        // A digit other than 0 or 1 throws FormatException. FormatTattoosDetected left-pads with
        // zeros to 18 characters, and tickets read as a count over 10.
        Assert.Equal(5, BaseNumberConverter.ConvertBinToDec("101"));
        Assert.Equal("101", BaseNumberConverter.ConvertNumberToBinary(5));
        Assert.Throws<FormatException>(() => BaseNumberConverter.ConvertBinToDec("12"));
        Assert.Equal("000000000000000101", TextFormatter.FormatTattoosDetected("101"));
        Assert.Equal("7/10", TextFormatter.FormatTicketsToSolvimex(7));
        Assert.Equal("1500", TextFormatter.FormatScore(1500));
    }

    [Fact]
    public void SeededRangesRepeatAndLeaveTheSharedSequenceAlone()
    {
        // RandomRangeSeed advances its own seed passed by ref and leaves Random.seed at 5, so two
        // runs from 99 give the same five values. The upper bound 102 is excluded, keeping results
        // in 1 to 101. PercentageOcurred is true at 100 and false at -5.
        int seed = 99, again = 99;
        Random.seed = 5;
        int[] first = new int[5], second = new int[5];
        for (int i = 0; i < 5; i++)
            first[i] = RandomExtension.RandomRangeSeed(1, 102, ref seed);
        Assert.Equal(5, Random.seed);
        for (int i = 0; i < 5; i++)
            second[i] = RandomExtension.RandomRangeSeed(1, 102, ref again);
        Assert.Equal(first, second);
        Assert.All(first, n => Assert.InRange(n, 1, 101));
        Assert.True(RandomExtension.PercentageOcurred(100));
        Assert.False(RandomExtension.PercentageOcurred(-5));
    }
}
