using System.Linq;
using Xunit;

public class EcransTests
{
    [Fact]
    public void LeJeuDemarreSurLeMenuSeul()
    {
        var hote = Partie.Nouvelle();
        Assert.Equal(STATE.MENU, State_Machine.instance.state);
        Assert.Equal(new[] { true, false, false, false, false, false }, State_Machine.instance.stateGameObjectList.Select(e => e.activeSelf));
        Assert.False(hote.Visible("SceneFusee"));
    }
}
