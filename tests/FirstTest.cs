using UnityEngine;
using Xunit;

public class FirstTest
{
    [Fact]
    public void TranslateMovesUpEachFrame()
    {
        Engine.LoadLevel(-1);
        GameObject go = new GameObject("t");
        go.AddComponent<Translate>().speed = 0.5f;
        Engine.Frame(0.02f);
        Engine.Frame(0.02f);
        Assert.Equal(1f, go.transform.position.y, 3);
    }
}
