-- initPath: the folders under Lua/ that are added to the search path, joined by '|'
-- (e.g. "ui|net"); none yet.
function getPathList()
	return ""
end
