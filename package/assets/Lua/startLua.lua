-- startLua: run once after the bindings are registered and the search path is set.
print("startLua: Lua started")
