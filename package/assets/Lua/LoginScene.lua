-- LoginScene: the module that YZLuaBehaviour binds on the LoginScene object.
-- New(self, mono, go, tf) gives the object; Awake/Start are called on it. The module is also
-- a global, for YZLuaManager.CallMethod.
LoginScene = {}
LoginScene.__index = LoginScene

function LoginScene:New(mono, go, tf)
	local obj = { mono = mono, gameObject = go, transform = tf }
	setmetatable(obj, self)
	return obj
end

function LoginScene:Awake(tf)
	print("LoginScene: lua bound")
end

function LoginScene:Start()
end

return LoginScene
