-- Stands for the game's scripts: LuaClient requires this module and calls Main().
function Main()
    local info = LuaFramework.DLCInfo.New()
    info.fileCount = 4
    info.finishedCount = 1
    print("Main.lua: WebServer=" .. LuaFramework.AppConst.WebServer .. " dlc progress=" .. info.progress)
end

function onExternalInterface(json)
    print("Main.lua: onExternalInterface " .. json)
end
