-- G_Push: the push module that YZPush binds on _Global.
-- New(self, mono, go, tf) gives the object; Awake/Start are called on it. The module is also
-- a global, for YZLuaManager.CallMethod.
G_Push = {}
G_Push.__index = G_Push

function G_Push:New(mono, go, tf)
	local obj = { mono = mono, gameObject = go, transform = tf }
	setmetatable(obj, self)
	return obj
end

function G_Push:Awake(tf)
end

function G_Push:Start()
	print("G_Push: started")
end

return G_Push
