/*
 * Round-trips values through the PlayerPrefsExtend helpers, checks their defaults for missing
 * keys, and checks the text form of an empty OnePF.Inventory.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UtilityTests
{
    [Fact]
    public void ArraysAndVectorRoundTripThroughPlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
        Assert.True(PlayerPrefsExtend.SetBoolArray("b", true, false));
        Assert.True(PlayerPrefsExtend.SetIntArray("i", 3, -1, 7));
        Assert.True(PlayerPrefsExtend.SetFloatArray("f", 1.5f, -2f));
        // A string element that contains a space, and values stored with a custom ',' separator,
        // both survive the round trip.
        Assert.True(PlayerPrefsExtend.SetStringArray("s", "a b", "c"));
        Assert.True(PlayerPrefsExtend.SetStringArray("s2", ',', "x", "y"));
        Assert.True(PlayerPrefsExtend.SetVector3("v", new Vector3(1, 2, 3)));
        Assert.Equal(new[] { true, false }, PlayerPrefsExtend.GetBoolArray("b"));
        // All three stored values come back even though 5 is passed as the size, because that size
        // is used only when the key is missing.
        Assert.Equal(new[] { 3, -1, 7 }, PlayerPrefsExtend.GetIntArray("i", 0, 5));
        Assert.Equal(new[] { 1.5f, -2f }, PlayerPrefsExtend.GetFloatArray("f"));
        Assert.Equal(new[] { "a b", "c" }, PlayerPrefsExtend.GetStringArray("s"));
        Assert.Equal(new[] { "x", "y" }, PlayerPrefsExtend.GetStringArray("s2", ','));
        Vector3 v = PlayerPrefsExtend.GetVector3("v");
        Assert.Equal((1f, 2f, 3f), (v.x, v.y, v.z));
    }

    [Fact]
    public void MissingKeysGiveDefaultsAndEmptyArraysAreRefused()
    {
        PlayerPrefs.DeleteAll();
        Assert.Equal(new[] { 0, 0, 0 }, PlayerPrefsExtend.GetIntArray("none", 0, 3));
        Assert.Equal(new[] { true, true }, PlayerPrefsExtend.GetBoolArray("none", true, 2));
        Assert.Equal(new[] { 0.5f }, PlayerPrefsExtend.GetFloatArray("none", 0.5f, 1));
        Assert.Equal(new[] { "d", "d" }, PlayerPrefsExtend.GetStringArray("none", "d", 2));
        // Without a default size, a missing key yields an empty array.
        Assert.Empty(PlayerPrefsExtend.GetIntArray("none"));
        Assert.Equal(0f, PlayerPrefsExtend.GetVector3("none").x);
        // Setting an empty array returns false and writes no key.
        Assert.False(PlayerPrefsExtend.SetIntArray("none"));
        Assert.False(PlayerPrefsExtend.SetStringArray("none"));
        Assert.False(PlayerPrefs.HasKey("none"));
    }

    [Fact]
    public void InventoryDescribesItsEmptyMaps()
    {
        Assert.Equal("{purchaseMap:{},skuMap:{}}", new OnePF.Inventory().ToString());
    }
}
