BIN = src/MA/bin
DB = src/MA/App_Data/MA.db
MCS = mkdir -p $(BIN) && mcs -t:library -out:$@

all: $(BIN)/MA.dll

deps:
	apt-get update
	apt-get install -y mono-devel mono-fastcgi-server4 nginx-light sqlite3 curl

$(BIN)/DevExpress.Web.ASPxScheduler.dll: stubs/ASPxScheduler.cs
	$(MCS) -r:System.Web $<

$(BIN)/mainlib.dll: src/mainlib/mainfunc.cs
	$(MCS) -r:System.Configuration -r:System.Data $<

$(BIN)/MA.dll: src/MA/Forms/*.cs $(BIN)/DevExpress.Web.ASPxScheduler.dll $(BIN)/mainlib.dll
	$(MCS) -r:System.Web -r:System.Web.Extensions -r:System.Data -r:$(BIN)/DevExpress.Web.ASPxScheduler.dll -r:$(BIN)/mainlib.dll src/MA/Forms/*.cs

$(DB):
	sqlite3 $@ < src/MA/App_Data/schema.sql

run: all $(DB)
	nginx -p $(CURDIR) -c nginx.conf
	cd src/MA && fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000

test: all
	tests/run.sh

.PHONY: all deps run test
