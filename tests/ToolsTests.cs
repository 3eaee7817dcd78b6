/*
 * Checks two helpers on JSON parsed by LitJson. YZTools.getData reads typed values with fallbacks,
 * and YZUserInfo.initLoginInfo reopens the all-function switch.
 */
using LitJson;
using Xunit;

public class ToolsTests
{
	[Fact]
	public void getDataGivesTheDefaultForAMissingKeyAndForTextThatIsNotANumber()
	{
		JsonData data = JsonMapper.ToObject("{\"state\":\"1\",\"name\":\"abc\",\"inner\":{\"a\":2}}");

		Assert.Equal(1, YZTools.getData<int>(data, "state"));
		Assert.Equal(7, YZTools.getData<int>(data, "missing", 7));
		Assert.Null(YZTools.getData<string>(data, "missing"));
		// "abc" can't be read as an int, so the given default 3 comes back, as it would for a
		// missing key.
		Assert.Equal(3, YZTools.getData<int>(data, "name", 3));
		Assert.Equal(2, YZTools.getData<int>(YZTools.getData<JsonData>(data, "inner"), "a"));
	}

	[Fact]
	public void loginInfoWithoutAllFunctionOpenKeepsTheSwitchesOpen()
	{
		YZUserInfo user = YZUserInfo.getInstance();
		// The switch is closed first so the test can see initLoginInfo reopen it when the JSON
		// carries only platuid and plat.
		user.setAllFunctionOpen(false);
		Assert.False(user.isAllFunctionOpen());

		user.initLoginInfo(JsonMapper.ToObject("{\"platuid\":\"p1\",\"plat\":\"1\"}"));

		Assert.True(user.isAllFunctionOpen());
		Assert.Equal("p1", user.getPlatUID());
	}
}
