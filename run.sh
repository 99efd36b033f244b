#!/bin/sh
# Starts KoujihiUchiwakeEdit (工事費内訳書作成ツール) from the build output out/KoujihiUchiwake/BIN.
# The program joins its paths with backslashes, which are plain characters under Mono, so the
# settings are laid at the names it computes from <root> = out/KoujihiUchiwake:
#   "<root>\BIN/kubun"  and  "<root>\CNF\TalveLio.KoujihiUchiwake.EditSetInfo.env"
set -e
cd "$(dirname "$0")"
root=out/KoujihiUchiwake
[ -f "$root/BIN/KoujihiUchiwakeEdit.exe" ] || dotnet build KoujihiUchiwakeEdit/KoujihiUchiwakeEdit.csproj
mkdir -p "$root\\BIN" "$root\\TMP"
[ -f "$root\\BIN/kubun" ] || cp KoujihiUchiwakeEdit/settings/BIN/kubun "$root\\BIN/kubun"
env="$root\\CNF\\TalveLio.KoujihiUchiwake.EditSetInfo.env"
[ -f "$env" ] || cp KoujihiUchiwakeEdit/settings/CNF/TalveLio.KoujihiUchiwake.EditSetInfo.env "$env"
cd "$root/BIN"
# a Japanese program: amounts as ￥12,345 and dates as yyyy/MM/dd, as on a Japanese Windows
export LANG=ja_JP.UTF-8
if [ -z "$DISPLAY" ]; then exec xvfb-run -a mono KoujihiUchiwakeEdit.exe "$@"; fi
exec mono KoujihiUchiwakeEdit.exe "$@"
